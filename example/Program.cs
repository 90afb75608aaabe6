// Plays one level the way the engine would: dotnet run --project example -- LEVEL BIKE STEP...
using System;
using System.Linq;

Level.Build (int.Parse (args [0]), int.Parse (args [1]));
Console.WriteLine (Level.State ("open"));
foreach (var step in args.Skip (2))
	Console.WriteLine (Level.Play (step));
