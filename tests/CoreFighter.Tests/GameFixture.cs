using System;
using System.Linq;
using System.Reflection;
using Core_Fighter;
using Xunit;

namespace CoreFighter.Tests
{
    // One real Game1, started as Program.Main starts it (Initialize, LoadContent, a first Update and
    // Draw), shared by every test of the "Game" collection: SDL allows one game window per process.
    public sealed class GameFixture : IDisposable
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public readonly Game1 Game = new Game1();

        public GameFixture()
        {
            Game.RunOneFrame();
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        public object Call(string method, params object[] args)
        {
            MethodInfo info = typeof(Game1).GetMethods(Members)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(Game, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, Members) ?? throw new MissingFieldException("Game1", name);
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
