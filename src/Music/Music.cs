using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
namespace Pop_Drop.Music
{
    class Music
    {
        static Dictionary<int, SoundEffect> sounds = new Dictionary<int, SoundEffect>();
        /// <summary>
        /// Plays Content/Music/id.wav, only while GameData.Data.Music is on. Each sound is loaded
        /// once, on its first use.
        /// </summary>
        public static void PlayMusic(int id)
        {
            if (!GameData.Data.Music)
                return;
            SoundEffect sound;
            if (!sounds.TryGetValue(id, out sound))
            {
                using (Stream stream = TitleContainer.OpenStream("Content/Music/" + id + ".wav"))
                    sounds[id] = sound = SoundEffect.FromStream(stream);
            }
            sound.Play();
        }
    }
}
