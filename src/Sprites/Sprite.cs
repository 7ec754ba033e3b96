using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace Pop_Drop.Sprites
{
    /// <summary>
    /// The tile of one cell. ID indexes GameplayScreen.Texture, -1 for an empty cell.
    /// </summary>
    class Sprite
    {
        Rectangle rectangle;
        public int ID { get; set; }
        /// <summary>
        /// The cell's 48-pixel square starts at (48 * x, 48 + 48 * y), the inverse of Tool.GetCell.
        /// </summary>
        public Sprite(int x, int y, int id)
        {
            rectangle = new Rectangle(48 * x, 48 + 48 * y, 48, 48);
            ID = id;
        }
        public void Update(GameTime gameTime)
        {
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            if (ID >= 0)
                spriteBatch.Draw(GameplayScreen.Texture[ID], rectangle, Color.White);
        }
    }
}
