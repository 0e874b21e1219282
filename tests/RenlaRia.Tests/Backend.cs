/*
 * Starts the backend in process once, when State is first read, and exposes the seeded user's
 * credentials and its two line numbers, plus the collection that keeps the app tests from running
 * in parallel.
 */
using System;
using RenlaRia.Backend;
using Xunit;

namespace RenlaRia.Tests
{
    /// <summary>
    /// The backend stand-in, started once in-process on the address the app names for LOCAL_MACHINE.
    /// </summary>
    public static class Backend
    {
        public const string Username = "mario.rossi";
        public const string Password = "Renlaria2024!";
        public const string Sim1 = "3331234567";
        public const string Sim2 = "3337654321";

        private static readonly Lazy<BackendState> state = new Lazy<BackendState>(() =>
        {
            // Set inside the lazy factory, just before Start, so the server starts with this
            // configuration.
            Environment.SetEnvironmentVariable("RENLARIA_CONFIGURATION", "LOCAL_MACHINE");
            return BackendServer.Start().State();
        });

        public static BackendState State => state.Value;
    }

    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }
}
