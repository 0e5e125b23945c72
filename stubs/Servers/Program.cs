// Stand-in for the proxy hub and the servers behind it: the identity ("CId"), trading and
// copy-trading servers, with their state
// held in memory and seeded from servers.json beside the program. It listens on 127.0.0.1 at the
// build configuration's port, as the app dials it, and takes commands from its console:
// confirm <e-mail> confirms the e-mail as its confirmation link would.
using System;
using System.IO;
using System.Threading;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex;
using Servers;

var state = ServerState.Load(Path.Combine(AppContext.BaseDirectory, "servers.json"));
var cId = new CIdServer(state);
var trading = new TradingServer(state);
using var hub = new Hub(((IBuildConfiguration)DroidBuildConfiguration.Instance).CIdWebSocketPort, cId, trading, new CopyServer(state));
// The trading part's quotes fire the identity part's price alerts.
trading.Quoted += (name, bid, ask) => cId.OnQuote(name, bid, ask, hub.Links);
Console.WriteLine($"Listening on 127.0.0.1:{hub.Port}");

while (Console.ReadLine() is { } line)
{
    var command = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (command.Length == 2 && command[0] == "confirm")
    {
        Console.WriteLine(cId.ConfirmEmail(command[1], hub.Links) ? $"Confirmed {command[1]}" : $"There is no account with the e-mail {command[1]}");
        continue;
    }

    Console.WriteLine($"Unknown command: {line}");
}

// With no console to read, it serves until it is stopped.
Thread.Sleep(Timeout.Infinite);
