// Stand-in for the XNA Framework 3.1 (Microsoft.Xna.Framework.Content): loads placeholder files
// from <TitleLocation>/<RootDirectory>/<asset>.* instead of compiled .xnb content.
using System;
using System.IO;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        public string RootDirectory { get; set; }

        public ContentManager(string rootDirectory)
        {
            RootDirectory = rootDirectory;
        }

        /// <summary>
        /// A Texture2D takes its size from the PNG header; a SpriteFont and a Model are blank.
        /// </summary>
        public T Load<T>(string assetName)
        {
            string[] files = Directory.GetFiles(Path.Combine(Storage.StorageContainer.TitleLocation, RootDirectory), assetName + ".*");
            if (files.Length == 0)
            {
                throw new FileNotFoundException("No content file for asset " + assetName);
            }
            object asset;
            if (typeof(T) == typeof(Texture2D))
            {
                byte[] header = new byte[24];
                using (FileStream fs = File.OpenRead(files[0]))
                {
                    fs.Read(header, 0, header.Length);
                }
                asset = new Texture2D(null, BigEndian(header, 16), BigEndian(header, 20)) { Name = assetName };
            }
            else if (typeof(T) == typeof(SpriteFont))
            {
                asset = new SpriteFont();
            }
            else
            {
                asset = new Model(assetName);
            }
            return (T)asset;
        }

        private static int BigEndian(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }
    }
}
