// Stand-in for the proxy hub and the servers behind it: the identity ("CId") server and the
// copy-trading server, with their state
// held in memory and seeded from servers.json beside the program. It listens on 127.0.0.1 at the
// build configuration's port, as the app dials it, and takes commands from its console.
using System;
using System.IO;
using System.Threading;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex;
using Servers;

var state = ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"));
using var hub = new Hub(((IBuildConfiguration)DroidBuildConfiguration.Instance).CIdWebSocketPort, new CIdServer(state), new CopyServer(state));
Console.WriteLine($"Listening on 127.0.0.1:{hub.Port}");

while (Console.ReadLine() is { } line)
{
    Console.WriteLine($"Unknown command: {line}");
}

// With no console to read, it serves until it is stopped.
Thread.Sleep(Timeout.Infinite);
