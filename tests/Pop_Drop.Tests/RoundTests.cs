/*
 * Drives a GameplayScreen directly through its private grid, score and time fields. It taps cells
 * by screen coordinates, then checks the score, the changed IDs and the vibration lines written to
 * the console. Only the round-end test needs GameThread, since its message box goes onto a live
 * ScreenManager.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Pop_Drop.Sprites;
using Pop_Drop.Tools;
using Xunit;
using static Pop_Drop.Tests.GameThread;

namespace Pop_Drop.Tests
{
    public class RoundTests
    {
        /// <summary>
        /// ID the tests expect in every cell that a scoring tap has cleared.
        /// </summary>
        const int Cleared = 8;
        GameplayScreen round;
        Sprite[,] data;
        StringWriter output = new StringWriter();

        /// <summary>
        /// A round whose cell (x, y) holds (x + 2y) % 8, so that no two first tiles around a cell
        /// match. Sound is off; the vibration lines are caught.
        /// </summary>
        public RoundTests()
        {
            GameData.Data.Music = false;
            GameData.Data.Shake = true;
            GameData.Data.Mode = 0;
            GameplayScreen.Texture = new Texture2D[9];
            round = new GameplayScreen { ControllingPlayer = PlayerIndex.One };
            data = (Sprite[,])Field(round, "data").GetValue(round);
            // Neighbours of a cell holding v hold v-1, v+1, v-2 and v+2 mod 8, all different; for
            // (5, 5), value 7, they are 6, 0, 5 and 1.
            for (int x = 0; x < 10; x++)
                for (int y = 0; y < 14; y++)
                    data[x, y] = new Sprite(x, y, (x + 2 * y) % 8);
            // Catches console lines such as "Vibrate 100 ms".
            Console.SetOut(output);
        }

        void Tap(int x, int y)
        {
            // Cells are 48 pixels square under a 48-pixel header, and +10 lands inside the cell,
            // so (5, 5) is pressed at (250, 298).
            round.HandleInput(ScreenTests.Touch(new Vector2(48 * x + 10, 48 + 48 * y + 10)));
        }

        int Score { get { return (int)Field(round, "score").GetValue(round); } }

        int[,] Ids()
        {
            int[,] ids = new int[10, 14];
            for (int x = 0; x < 10; x++)
                for (int y = 0; y < 14; y++)
                    ids[x, y] = data[x, y].ID;
            return ids;
        }

        [Fact]
        public void PairClearsItsPathAndScoresThenTheClearedCellNoLongerScoresByItself()
        {
            // From (5, 5) the left ray crosses the -1 at (4, 5) to the 2 at (3, 5), and the lower
            // ray stops on the 2 at (5, 6); right and up see 0 and 5.
            data[5, 5].ID = -1;
            data[4, 5].ID = -1;
            data[3, 5].ID = 2;
            data[5, 6].ID = 2;
            Tap(5, 5);
            Assert.Equal(2, Score);
            foreach (Point cell in new[] { new Point(5, 5), new Point(4, 5), new Point(3, 5), new Point(5, 6) })
                Assert.Equal(Cleared, data[cell.X, cell.Y].ID);
            Assert.Equal(0, data[6, 5].ID);
            Assert.Equal("Vibrate 100 ms", output.ToString().Trim());

            // (5, 5) now holds 8 with no pair around it, so a second tap must change nothing.
            int[,] before = Ids();
            Tap(5, 5);
            Assert.Equal(2, Score);
            Assert.Equal(before, Ids());
        }

        [Fact]
        public void TapOnAColouredTileOrACellWithNoPairChangesNothing()
        {
            data[5, 5].ID = -1;
            int[,] before = Ids();
            // (4, 5) holds a tile, and (5, 5) sees only 6, 0, 5 and 1.
            Tap(4, 5);
            Tap(5, 5);
            Assert.Equal(0, Score);
            Assert.Equal(before, Ids());
            Assert.StartsWith("Vibrate 300 ms", output.ToString());
        }

        [Fact]
        public void PathOfTheMatchedCandidateIsMarkedAtTheGridsEdge()
        {
            // At the left edge the left ray leaves the grid, the right ray finds 2 at (1, 5), and
            // the upward ray crosses (0, 4) to 2 at (0, 3).
            data[0, 5].ID = -1;
            data[1, 5].ID = 2;
            data[0, 4].ID = -1;
            data[0, 3].ID = 2;
            Tap(0, 5);
            Assert.Equal(2, Score);
            Assert.Equal(Cleared, data[0, 4].ID);
            Assert.Equal(Cleared, data[0, 3].ID);
            Assert.Equal(Cleared, data[1, 5].ID);
            // (0, 6) keeps (0 + 12) % 8 = 4, being outside the pair.
            Assert.Equal(4, data[0, 6].ID);
        }

        [Fact]
        public void RoundEndShowsTheMessageAndRaisesTheBestScoreOfItsModeOnly()
        {
            Run((game, screenManager) =>
            {
                // Mode 0 uses Easy_BestScore and mode 1 uses Hard_BestScore, and a score of 3
                // beats only the first.
                GameData.Data.Easy_BestScore = 2;
                GameData.Data.Hard_BestScore = 7;
                round.ScreenManager = screenManager;
                foreach (int mode in new[] { 0, 1 })
                {
                    GameData.Data.Mode = mode;
                    Field(round, "score").SetValue(round, 3);
                    // With one second left, one elapsed second ends the round and pushes the
                    // message box.
                    Field(round, "time").SetValue(round, 1);
                    round.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1)), false, false);
                    MessageBoxScreen message = Assert.IsType<MessageBoxScreen>(screenManager.GetScreens()[^1]);
                    // The message shows the best score from before this round, so mode 0 shows 2
                    // even though 3 then replaces it.
                    Assert.Equal(mode == 0 ? "You Score :3  Best Score :2" : "You Score :3  Best Score :7",
                                 Field(message, "message").GetValue(message));
                }
                Assert.Equal(3, GameData.Data.Easy_BestScore);
                Assert.Equal(7, GameData.Data.Hard_BestScore);
            });
        }

        [Fact]
        public void GetCellMapsTheHeaderAboveTheGridAndTouchesToTheirCells()
        {
            // 100 / 48 = 2 across, and (150 - 48) / 48 = 2 down; y = 20 lies in the header and
            // gives a negative row.
            Assert.Equal(new Point(2, 2), Tool.GetCell(new Vector2(100, 150)));
            Assert.Equal(new Point(2, 0), Tool.GetCell(new Vector2(100, 48)));
            Assert.True(Tool.GetCell(new Vector2(100, 20)).Y < 0);
        }

        [Fact]
        public void TimeContrlReportsEachIntervalAndKeepsTheRemainder()
        {
            // Time accumulates: 0.6 + 0.6 = 1.2 reports and keeps 0.2, then 0.5 does not report,
            // and 0.5 + 0.5 does; without the kept 0.2, the last call would reach only 0.8.
            TimeContrl timeContrl = new TimeContrl(1.0f);
            Assert.False(timeContrl.Run(TimeSpan.FromSeconds(0.6)));
            Assert.True(timeContrl.Run(TimeSpan.FromSeconds(0.6)));
            Assert.False(timeContrl.Run(TimeSpan.FromSeconds(0.3)));
            Assert.True(timeContrl.Run(TimeSpan.FromSeconds(0.5)));
        }
    }
}
