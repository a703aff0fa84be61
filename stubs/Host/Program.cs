// Stand-in for the phone: starts the app on the text screen and passes it each line of input.
using System;

var screen = new Host.Screen();
Console.Write(screen.Draw());
while (Console.ReadLine() is string line)
{
    screen.Input(line);
    Console.Write(screen.Draw());
}
