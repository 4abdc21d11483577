/*
 * Tests RelayCommand and RelayCommand<T>: the action runs on Execute, the optional predicate
 * decides CanExecute, a command built from another follows it, and the generic form casts its
 * parameter to T.
 */
using System;
using Lib.Controls.commom;
using Xunit;

namespace Lib.Controls.Tests
{
    public class RelayCommandTests
    {
        [Fact]
        public void RunsItsActionAndItsPredicateGatesCanExecute()
        {
            int runs = 0;
            bool allowed = false;
            // The predicate captures allowed, so flipping the local later changes CanExecute
            // without rebuilding the command.
            var command = new RelayCommand(() => runs++, () => allowed);

            Assert.False(command.CanExecute(null));
            allowed = true;
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            Assert.Equal(1, runs);
            // A command made without a predicate reports it can execute.
            Assert.True(new RelayCommand(() => { }).CanExecute(null));
        }

        [Fact]
        public void CommandBuiltFromAnotherFollowsIt()
        {
            int runs = 0;
            bool allowed = false;
            // The outer command sees the inner predicate's later change, so it checks the inner
            // command on each call.
            var command = new RelayCommand(new RelayCommand(() => runs++, () => allowed));

            Assert.False(command.CanExecute(null));
            allowed = true;
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            Assert.Equal(1, runs);
        }

        [Fact]
        public void GenericCommandHandsTheParameterAsT()
        {
            string given = null;
            var command = new RelayCommand<string>(s => given = s, s => s == "yes");

            Assert.True(command.CanExecute("yes"));
            Assert.False(command.CanExecute("no"));
            command.Execute("login");
            Assert.Equal("login", given);
            // Passing 42 where T is string fails the cast and throws InvalidCastException.
            Assert.Throws<InvalidCastException>(() => command.Execute(42));
        }

        [Fact]
        public void GenericCommandBuiltFromParameterlessActionRunsIt()
        {
            int runs = 0;
            var command = new RelayCommand<string>(() => runs++);

            Assert.True(command.CanExecute(null));
            // The parameterless action ignores the parameter, so passing 42 does not throw here.
            command.Execute(42);
            Assert.Equal(1, runs);
        }
    }
}
