// Starts the game on the stand-in engine of stubs/ and plays it from the commands typed on
// standard input, one a line, until the input ends (see README).
using System;
using System.Globalization;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Host.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        Host.Do(line);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("cannot read: " + line);
    }
}
