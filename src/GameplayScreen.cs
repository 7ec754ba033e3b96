/*
 * Runs one timed round of a tap-matching grid game. The constructor fixes a 10 by 14 grid and the
 * difficulty label. LoadContent loads the textures and then fills the grid through InitData, which
 * needs Texture first because tile IDs come from its length. Update counts the round clock down
 * and ends the round with a score popup. HandleInput turns taps on empty cells into matches that
 * clear tiles and add points, and Draw renders the header and every sprite. The grid, score and
 * time are shared across these methods.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Threading;
using Microsoft.Xna.Framework.Input.Touch;
using System.Collections.Generic;

namespace Pop_Drop
{
    class GameplayScreen : GameScreen
    {
       
        /// <summary>
        /// Created on the first LoadContent and reused if it runs again; UnloadContent releases
        /// everything loaded through it.
        /// </summary>
        ContentManager content;
        SpriteFont gameFont;
        Texture2D back;
        /// <summary>
        /// Static, so every GameplayScreen's LoadContent replaces this shared array. Indices follow
        /// the order of textureNames.
        /// </summary>
        public static Texture2D[] Texture;
        /// <summary>
        /// The last name is not a playable colour: its index, Texture.Length - 1, marks a cleared
        /// cell, while -1 marks an empty one.
        /// </summary>
        String[] textureNames = { "blue", "darkgreen", "green", "purple", "red", "rose", "skyblue", "yellow", "locus" };
        Random random = new Random();
        
        /// <summary>
        /// Seconds left in the round, lowered by Update and shown by Draw.
        /// </summary>
        int time = 60;
        int score = 0;
        Pop_Drop.Sprites.Sprite[,] data;
        /// <summary>
        /// Update lowers time by one each time Run returns true for the elapsed game time.
        /// </summary>
        Pop_Drop.Tools.TimeContrl timeContrl;
        string mode;
        public GameplayScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            timeContrl = new Tools.TimeContrl(1.0f);
            // The first index is the column X (0..9), the second the row Y (0..13), as
            // Tool.GetCell returns them.
            data = new Sprites.Sprite[10, 14];
            // Mode 0 is Easy and any other value is Hard, as in InitData and Update; it is read
            // once here, so later changes to Data.Mode only affect new screens.
            mode = GameData.Data.Mode == 0 ? "Easy" : "Hard";
        }
        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            gameFont = content.Load<SpriteFont>("Fonts\\gamefont");
            back = content.Load<Texture2D>("Textures\\back");
            Texture = new Texture2D[textureNames.Length];
            for (int i = 0; i < textureNames.Length; i++)
            {
                Texture[i] = content.Load<Texture2D>("Textures\\" + textureNames[i]);
            }
            Thread.Sleep(1000);
            // After the one-second pause, resetting elapsed time keeps the load and the pause from
            // reaching the first Update as one long frame.
            ScreenManager.Game.ResetElapsedTime();
            InitData();
        }
        void InitData()
        {
            for (int i = 0; i < data.GetLength(0); i++)
            {
                for (int j = 0; j < data.GetLength(1); j++)
                {
                    // Random.Next excludes its upper bound, so with nine textures the IDs run 0..7
                    // and no cell starts as the cleared marker 8.
                    data[i, j] = new Sprites.Sprite(i, j, random.Next(0, Texture.Length - 1));
                }
            }
            // Easy empties 10 cells and Hard 5; positions can repeat, so there may be fewer
            // distinct empty cells, and at the start these are the only cells a tap can begin
            // from.
            int count = GameData.Data.Mode == 0 ? 10 : 5;
            while (count-- > 0)
            {
                data[random.Next(0, data.GetLength(0)), random.Next(0, data.GetLength(1))].ID = -1;
            }
        }
        public override void UnloadContent()
        {
            content.Unload();
        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // The clock and the sprites advance only while IsActive is true.
            if (IsActive)
            {
                if (timeContrl.Run(gameTime.ElapsedGameTime))
                {
                    time--;
                    if (time <= 0)
                    {
                        if (GameData.Data.Mode == 0)
                        {
                            // The popup text is built before the best score changes, so it shows
                            // the previous best: score 12 against a best of 9 shows "Best Score
                            // :9", then stores 12. The new best is only held in memory here;
                            // Data.Save writes it out.
                            ScreenManager.AddScreen(new MessageBoxScreen("You Score :" + score, "  Best Score :"
                    + GameData.Data.Easy_BestScore), PlayerIndex.One);
                            if (score > GameData.Data.Easy_BestScore)
                            {
                                GameData.Data.Easy_BestScore = score;
                            }
                        }
                        else
                        {
                            ScreenManager.AddScreen(new MessageBoxScreen("You Score :" + score, "  Best Score :"
                    + GameData.Data.Hard_BestScore), PlayerIndex.One);
                            if (score > GameData.Data.Hard_BestScore)
                            {
                                GameData.Data.Hard_BestScore = score;
                            }
                        }
                    }
                }
                foreach (Pop_Drop.Sprites.Sprite sprite in data)
                {
                    sprite.Update(gameTime);
                }
            }
        }

        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");
            int playerIndex = (int)ControllingPlayer.Value;

            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            PlayerIndex player;
            if (input.IsNewButtonPress(Buttons.Back,
                                       ControllingPlayer,
                                       out player))
            {
                // Back returns to the main menu without the score popup and without touching the
                // best scores.
                LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
                                   new BackgroundScreen(),
                                   new MainMenuScreen());
            }
            else
            {
                foreach (TouchLocation touchState in input.TouchState)
                {
                    // Only the first press of a touch counts; moves and releases are ignored.
                    if (touchState.State == TouchLocationState.Pressed)
                    {
                        // GetCell gives out-of-range coordinates for touches on the header or
                        // beyond the grid, and the check below drops them.
                        Point cell = Pop_Drop.Tools.Tool.GetCell(touchState.Position);
                        if (cell.X >= 0 && cell.X < data.GetLength(0) && cell.Y >= 0 && cell.Y < data.GetLength(1))
                        {
                            // A tap on a coloured tile (0..7) is rejected. Only empty (-1) or
                            // cleared (8) cells can start a match, and continue moves on to the
                            // next touch.
                            if (data[cell.X, cell.Y].ID >= 0 && data[cell.X, cell.Y].ID < textureNames.Length - 1)
                            {
                                Pop_Drop.Tools.Tool.Bad();
                                continue;
                            }
                            // candidates takes the first stopping tile found in each direction, in
                            // the order left, right, down, up. Directions that run off the grid add
                            // nothing.
                            List<Enum.TmpEnum> candidates = new List<Enum.TmpEnum>();
                            // The direction of each candidate: 0 left, 1 right, 2 down, 3 up.
                            List<int> directions = new List<int>();
                            // The passable cells crossed in each direction; a list is cleared only
                            // when its direction's candidate is matched.
                            List<Point> listLeft = new List<Point>();
                            List<Point> listRight = new List<Point>();
                            List<Point> listUp = new List<Point>();
                            List<Point> listDown = new List<Point>();
                            int i = cell.X;
                            int j = cell.Y;
                            // Walks left past empty and cleared cells and records them for
                            // clearing. The loop leaves i on the stopping cell, or -1 at the edge.
                            for (; (--i) >= 0 && (data[i, cell.Y].ID < 0 || data[i, cell.Y].ID >= Texture.Length - 1); )
                            {
                                listLeft.Add(new Point(i, cell.Y));
                            }
                            if (i >= 0)
                            {
                                directions.Add(0);
                                candidates.Add(new Enum.TmpEnum(i, cell.Y, data[i, cell.Y].ID));
                            }
                            // Mirrors the left walk; i ends at data.GetLength(0) when the walk
                            // runs off the right edge.
                            for (i = cell.X, j = cell.Y; (++i) < data.GetLength(0) && (data[i, cell.Y].ID < 0 || data[i, cell.Y].ID >= Texture.Length - 1); )
                            {
                                listRight.Add(new Point(i, cell.Y));
                            }
                            if (i < data.GetLength(0))
                            {
                                directions.Add(1);
                                candidates.Add(new Enum.TmpEnum(i, cell.Y, data[i, cell.Y].ID));
                            }
                            // Here "down" means a falling row index; i stays cell.X, so data[i, j]
                            // reads the same column as data[cell.X, j].
                            for (i = cell.X, j = cell.Y; (--j) >= 0 && (data[cell.X, j].ID < 0 || data[i, j].ID >= Texture.Length - 1); )
                            {
                                listDown.Add(new Point(cell.X, j));
                            }
                            if (j >= 0)
                            {
                                directions.Add(2);
                                candidates.Add(new Enum.TmpEnum(cell.X, j, data[cell.X, j].ID));
                            }
                            for (i = cell.X, j = cell.Y; (++j) < data.GetLength(1) && (data[cell.X, j].ID < 0 || data[i, j].ID >= Texture.Length - 1); )
                            {
                                listUp.Add(new Point(cell.X, j));
                            }
                            if (j < data.GetLength(1))
                            {
                                directions.Add(3);
                                candidates.Add(new Enum.TmpEnum(cell.X, j, data[cell.X, j].ID));
                            }
                            // With fewer than two candidates no pair is possible; return also
                            // skips any remaining touches this frame.
                            if (candidates.Count < 2)
                            {
                                Pop_Drop.Tools.Tool.Bad();
                                return;
                            }
                            // Collects indices of candidates that share an ID with another one.
                            // For IDs [3,5,3,3], matches becomes [2,3,0,3,2].
                            List<int> matches=new List<int>();
                            for (int index= 0; index<candidates.Count;index++)
                            {
                                bool paired=false;
                                for (int index2 = index + 1; index2 < candidates.Count; index2++)
                                {
                                    if (candidates[index].ID == candidates[index2].ID)
                                    {
                                        paired=true;
                                        matches.Add(index2);
                                    }
                                }
                                if (paired)
                                {
                                    matches.Add(index);
                                }
                            }
                            bool scored=false;
                            // Each entry in matches clears its candidate and the tapped cell and
                            // adds one point, repeats included. The example above scores 5.
                            foreach(var matchIndex in matches)
                            {
                                switch (directions[matchIndex])
                                {
                                    // A case number is the direction of the candidate at matchIndex.
                                    case 0: foreach (Point temp in listLeft)
                                        {
                                            // Crossed cells become the cleared marker rather than
                                            // -1, and the walk conditions still treat them as
                                            // passable.
                                            data[temp.X, temp.Y].ID = Texture.Length - 1;
                                        } break;
                                    case 1:
                                        foreach (Point temp in listRight)
                                        {
                                            data[temp.X, temp.Y].ID = Texture.Length - 1;
                                        }
                                        break;
                                    case 2: foreach (Point temp in listDown)
                                        {
                                            data[temp.X, temp.Y].ID = Texture.Length - 1;
                                        }
                                        break;
                                    case 3: foreach (Point temp in listUp)
                                        {
                                            data[temp.X, temp.Y].ID = Texture.Length - 1;
                                        }
                                        break;
                                }
                                // Set again for every match entry, which leaves it at the marker.
                                data[cell.X, cell.Y].ID = Texture.Length - 1;
                                data[candidates[matchIndex].X, candidates[matchIndex].Y].ID = Texture.Length - 1;
                                score++;
                                scored=true;
                            }
                            if(scored)
                            {
                                // Good plays sound 1 with a 100 ms vibration; a rejected tap's Bad
                                // plays sound 2 with 300 ms.
                                Tools.Tool.Good();
                            }
                            
                        }

                    }
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, Color.Black, 0, 0);
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = spriteBatch.GraphicsDevice.Viewport;
            spriteBatch.Begin();
            // The background covers the viewport except its bottom 80 pixels.
            spriteBatch.Draw(back, new Rectangle(0, 0, viewport.Width, viewport.Height - 80), Color.White);
            spriteBatch.DrawString(gameFont, "Time :" + time, new Vector2(5, 0), Color.Red);
            // The score is right-aligned to x 475 and the mode label is centred on x 240, the
            // middle of a 480-pixel width.
            spriteBatch.DrawString(gameFont, "Score :" + score, new Vector2(475 - gameFont.MeasureString("Score :" + score).X, 0), Color.Indigo);
            spriteBatch.DrawString(gameFont, mode, new Vector2(240 - gameFont.MeasureString(mode).X / 2, 0), Color.Blue);
            // A foreach over a 2D array varies the last index fastest, so the sprites draw column
            // by column.
            foreach (Pop_Drop.Sprites.Sprite sprite in data)
            {
                sprite.Draw(spriteBatch);
            }
            spriteBatch.DrawString(gameFont, "I'm the author , email:author@mail.example", new Vector2(20, 760), Color.ForestGreen);
            spriteBatch.End();

            // If the game is transitioning on or off, fade it out to black.
            if (TransitionPosition > 0)
                ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }
    }

}
