/*
 * Checks what the game has loaded before its menus first draw: fonts, menu textures, ship frames
 * and the first menu frame. It also checks that every sound cue named in the game's source is in
 * the sound bank under the expected audio category. That check reads private fields of the audio
 * engine, cue and sound through the Private helper.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace CoreFighter.Tests
{
    // Job 1: what Initialize and LoadGraphicsContent give the menus at start.
    [Collection("Game")]
    public class StartTests
    {
        readonly GameFixture game;

        public StartTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void LoadGraphicsContentFillsTheFontsAndMenuTextures()
        {
            string[] fonts = { "spriteFont7pt5", "spriteFont10", "spriteFont12", "spriteFont14", "spriteFont16", "spriteFont20", "spriteFont24", "spriteFont26" };
            int[] lineSpacings = fonts.Select(f => game.Get<SpriteFont>(f).LineSpacing).ToArray();
            // The fonts are listed smallest first, so their line spacings must not decrease; the
            // next check rules out all of them being equal.
            Assert.Equal(lineSpacings.OrderBy(s => s), lineSpacings);
            Assert.True(lineSpacings[0] < lineSpacings[7]);

            foreach (string texture in new[] { "bg", "menuSplashScreen", "mainWindow", "campaignWindow", "campaignButton", "optionsButton",
                "creditsButton", "exitButton", "buyWindow", "buyButton", "playCampaignButton", "continueButton", "optionsWindow",
                "creditsWindow", "controlsWindow", "leftArrow", "rightArrow", "volumeBar", "blankButton", "messageWindow", "refitWindow",
                "characterSheetWindow", "achievementsMenu", "buttonFlash", "blackPixel" })
                Assert.True(game.Get<Texture2D>(texture).Width > 0, texture);
            Assert.All(game.Get<Texture2D[]>("mediumShipMoving"), t => Assert.NotNull(t));
            Assert.Equal((game.Get<Vector2>("campaignWindowPos") + new Vector2(116, -144), true), game.FirstMenuFrame);
        }

        [Fact]
        public void EveryCueTheCodeNamesIsInTheSoundBankInItsCategory()
        {
            // Goes five directories up from the test output folder to reach the game's source
            // tree.
            string sources = Path.Combine(System.AppContext.BaseDirectory, "..", "..", "..", "..", "..", "Core_Fighter");
            HashSet<string> cues = new HashSet<string>();
            // Only calls that pass the cue name as a string literal are found, e.g.
            // PlayCue("introscreen") yields introscreen; names built at run time are missed.
            foreach (string file in Directory.GetFiles(sources, "*.cs", SearchOption.AllDirectories))
                foreach (Match m in Regex.Matches(File.ReadAllText(file), "(?:PlayCue|GetCue)\\(\"([^\"]+)\"\\)"))
                    cues.Add(m.Groups[1].Value);
            // Guards against a wrong path: with no files scanned, the loop below would pass on an
            // empty set.
            Assert.Contains("introscreen", cues);

            SoundBank soundBank = game.Get<SoundBank>("soundBank");
            AudioEngine engine = game.Get<AudioEngine>("audioEngine");
            AudioCategory[] categories = (AudioCategory[])Private(engine, "_categories");
            foreach (string name in cues)
            {
                Cue cue = soundBank.GetCue(name);
                // Only the cue's first sound decides its category.
                object sound = ((System.Array)Private(cue, "_sounds")).GetValue(0);
                string category = categories[(uint)Private(sound, "_categoryID")].Name;
                // thruster1 has its own category; introscreen, deathscreen and any name starting
                // with track, such as track2, belong in Musak; all others belong in SFX.
                string expected = name == "thruster1" ? "thruster1" : name == "introscreen" || name == "deathscreen" || name.StartsWith("track") ? "Musak" : "SFX";
                Assert.True(expected == category, name + " is in " + category);
            }
            Assert.Equal("SFX", game.Get<AudioCategory>("sfxCat").Name);
            Assert.Equal("Musak", game.Get<AudioCategory>("musicCat").Name);
            Assert.Equal("thruster1", game.Get<AudioCategory>("engineCat").Name);
        }

        /// <summary>
        /// Reads a non-public instance field by name; GetField returns null for an unknown name, so
        /// a renamed field fails here with a NullReferenceException.
        /// </summary>
        static object Private(object owner, string field)
        {
            return owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
