using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace CoreFighter.Tests
{
    // Jobs 14 and 15 through the real program, as a player runs it: Program.Main on its own Xvfb
    // screen with a window manager, a key past "PRESS ANY KEY" once the splash screen has faded,
    // then a click on the main menu's Buy or Exit button. In the "Game" collection, so that no other
    // game runs beside it.
    [Collection("Game")]
    public class ProgramTests
    {
        static string Play(string clickX, string clickY, out int exitCode)
        {
            // Each run gets a fresh folder, so one run's opened.txt can't leak into the next.
            string folder = Path.Combine(Path.GetTempPath(), "corefighter-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string opened = Path.Combine(folder, "opened.txt");
            // This xdg-open comes first on PATH and only appends its arguments to opened.txt, so a
            // Buy click is recorded and no browser starts.
            File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + opened + "'\n");
            File.SetUnixFileMode(Path.Combine(folder, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            // The null OpenAL driver lets sound start without a device. The game gets up to 30 s
            // to show a window and 8 s for the splash. If it is still running 20 s after the
            // click, it is killed and the run exits 9.
            string script = "export PATH='" + folder + "':$PATH ALSOFT_DRIVERS=null\n" +
                "matchbox-window-manager -use_titlebar no & sleep 1\n" +
                "dotnet CoreFighter.dll & game=$!\n" +
                "for i in $(seq 60); do xdotool search --pid $game >/dev/null 2>&1 && break; sleep 0.5; done; sleep 8\n" +
                "xdotool keydown space; sleep 0.3; xdotool keyup space; sleep 1\n" +
                "xdotool mousemove " + clickX + " " + clickY + "; sleep 0.3; xdotool mousedown 1; sleep 0.3; xdotool mouseup 1\n" +
                "for i in $(seq 40); do kill -0 $game 2>/dev/null || break; sleep 0.5; done\n" +
                "if kill -0 $game 2>/dev/null; then kill $game; exit 9; fi; wait $game\n";
            // -a picks a free display, so runs never share a screen number.
            ProcessStartInfo start = new ProcessStartInfo("xvfb-run", new[] { "-a", "-s", "-screen 0 1280x1024x24", "bash", "-c", script })
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process run = Process.Start(start))
            {
                // Both pipes are drained before WaitForExit, so the child never blocks on a full
                // pipe.
                run.StandardOutput.ReadToEnd();
                run.StandardError.ReadToEnd();
                run.WaitForExit();
                exitCode = run.ExitCode;
            }
            // Empty when xdg-open was never run.
            return File.Exists(opened) ? File.ReadAllText(opened).Trim() : "";
        }

        [Fact]
        public void BuyClosesTheGameAndHandsTheShopAddressToTheBrowser()
        {
            string opened = Play("400", "472", out int exitCode);

            Assert.Equal(0, exitCode);
            Assert.Equal("http://www.game-studio.example/shop/", opened);
        }

        [Fact]
        public void ExitClosesTheGameWithoutOpeningTheShop()
        {
            string opened = Play("400", "420", out int exitCode);

            Assert.Equal(0, exitCode);
            Assert.Equal("", opened);
        }
    }
}
