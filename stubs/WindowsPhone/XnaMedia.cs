// Stand-in for XNA's Microsoft.Xna.Framework.Media on the phone: the media library's pictures are the
// files of the folder that the environment variable PHONE_PICTURES names (else Pictures beside the program).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Xna.Framework.Media
{
    public class Picture
    {
        internal Picture(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class PictureCollection : IEnumerable<Picture>
    {
        private readonly List<Picture> _pictures;
        internal PictureCollection(IEnumerable<Picture> pictures) { _pictures = pictures.ToList(); }
        public IEnumerator<Picture> GetEnumerator() { return _pictures.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class MediaLibrary
    {
        public PictureCollection Pictures
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("PHONE_PICTURES")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pictures");
                IEnumerable<string> files = Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f) : Enumerable.Empty<string>();
                return new PictureCollection(files.Select(f => new Picture(Path.GetFileName(f))));
            }
        }
    }
}
