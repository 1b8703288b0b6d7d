// The start: plays a scene of the game (GUI1 unless one is named) on the player's commands, one a line.
using UnityEngine;

Host.Start(args.Length > 0 ? args[0] : "GUI1");
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Host.Command(line);
