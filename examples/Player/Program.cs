// examples/Player: the game's screen and touch on the console. Start the stand-in server first
// (dotnet run --project stubs/GameServer), then this. Commands: ui (panels, then [World]),
// click PATH (a tap: down, up, click), drag PATH DX DY N (press, move DX,DY pixels, hold N frames,
// let go: the joystick, a skill's aim, a held button), type PATH TEXT, toggle PATH, pick PATH N
// (a dropdown's option), wait N (frames), quit. A handler's exception is logged and play goes on.
using System;
using System.Collections.Concurrent;
using System.Threading;

ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
bool inputClosed = false;
Thread reader = new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        lines.Enqueue(line);
    }
    inputClosed = true;
});
reader.IsBackground = true;
reader.Start();

Host.BuildFirstScene();
while (true)
{
    if (!lines.TryDequeue(out string line))
    {
        if (inputClosed)
        {
            break;
        }
        Host.Frames(1);
        continue;
    }
    string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (parts.Length == 0)
    {
        continue;
    }
    string error = null;
    switch (parts[0])
    {
        case "ui":
            Console.Write(Host.Describe());
            break;
        case "click":
            error = parts.Length > 1 ? Host.Click(parts[1]) : "usage: click PATH";
            break;
        case "drag":
            string[] d = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            error = d.Length == 5 && float.TryParse(d[2], out float dx) && float.TryParse(d[3], out float dy) && int.TryParse(d[4], out int hold)
                ? Host.Drag(d[1], dx, dy, hold) : "usage: drag PATH DX DY N";
            break;
        case "pick":
            error = parts.Length > 2 && int.TryParse(parts[2], out int option) ? Host.Pick(parts[1], option) : "usage: pick PATH N";
            break;
        case "toggle":
            error = parts.Length > 1 ? Host.Toggle(parts[1]) : "usage: toggle PATH";
            break;
        case "type":
            error = parts.Length > 1 ? Host.Type(parts[1], parts.Length > 2 ? parts[2] : "") : "usage: type PATH TEXT";
            break;
        case "wait":
            Host.Frames(parts.Length > 1 && int.TryParse(parts[1], out int n) ? n : 1);
            break;
        case "quit":
            return;
        default:
            error = "commands: ui, click PATH, drag PATH DX DY N, type PATH TEXT, toggle PATH, pick PATH N, wait N, quit";
            break;
    }
    Console.WriteLine(error ?? "ok");
}
