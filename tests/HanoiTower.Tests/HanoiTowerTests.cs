/*
 * Runs the HanoiTower entry point with console output captured and one line break as input. It
 * then checks that the seven moves and the closing marker follow the "Bei der Arbeit" line, in
 * order.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace HanoiTower.Tests
{
    public class HanoiTowerTests
    {
        [Fact]
        public void MainMovesThreeDiscsFromTwoToThirtyEight()
        {
            // Run the entry point as dotnet run does, with Return on standard input.
            StringWriter output = new StringWriter();
            // Both streams are saved so the finally block can restore them even if the program
            // throws, leaving the real console for other tests.
            TextWriter oldOut = Console.Out;
            TextReader oldIn = Console.In;
            Console.SetOut(output);
            Console.SetIn(new StringReader(Environment.NewLine));
            try
            {
                Assembly.Load("HanoiTower").EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetIn(oldIn);
            }

            // Three discs need 2^3 − 1 = 7 moves, and the smallest disc moves on every second
            // step.
            string[] expected =
            {
                "Scheibe 1 : von 02 nach 38",
                "Scheibe 2 : von 02 nach 22",
                "Scheibe 1 : von 38 nach 22",
                "Scheibe 3 : von 02 nach 38",
                "Scheibe 1 : von 22 nach 02",
                "Scheibe 2 : von 22 nach 38",
                "Scheibe 1 : von 02 nach 38",
                "--- FINIS ---",
            };
            string[] lines = output.ToString().Split(Environment.NewLine);
            int start = Array.IndexOf(lines, "Bei der Arbeit") + 1;
            Assert.Equal(expected, lines[start..(start + expected.Length)]);
        }
    }
}
