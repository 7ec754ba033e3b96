/*
 * Declares an empty class in the Tools namespace with no members.
 */
using Microsoft.Xna.Framework;
namespace Pop_Drop.Tools
{
    class Extension
    {
       
    }
}
