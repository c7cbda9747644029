/*
 * Builds lists of components from text files in the title's Content folder, and turns position and
 * size codes into vectors. A properties file of key=value lines maps section names to class names.
 * Each line of a comma-separated load file names a section and becomes an instance of the mapped
 * class, found in the running executable and constructed with the adapter and that line's fields.
 * Each public Get method reloads the properties into the shared static table before loading. The
 * position and size helpers resolve codes against the adapter's safe screen area or a texture's
 * size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Collections;

using Microsoft.Xna.Framework;

namespace RhinoXNA.RhinoUtilities
{
    public class RhinoLoader
    {
        /// <summary>
        /// Shared by both Get methods and replaced on each call; the loaders read the table passed
        /// to them, not this field.
        /// </summary>
        private static Hashtable _types;

        public static List<IRhinoGraphicsComponent> GetGraphics(RhinoXNAAdapter adapter, string propertiesFile, string fileToLoad)
        {
            _types = LoadProperties(propertiesFile);
            return LoadGraphics(adapter, _types, fileToLoad);
        }

        private static List<IRhinoGraphicsComponent> LoadGraphics(RhinoXNAAdapter adapter, Hashtable types, string fileToLoad)
        {
            List<IRhinoGraphicsComponent> toBeReturned = new List<IRhinoGraphicsComponent>();
            try
            {
                // The path joins the title location, a Content subfolder and the given name, so
                // the file must sit under Content.
                using (StreamReader sr = new StreamReader(Microsoft.Xna.Framework.Storage.StorageContainer.TitleLocation + @"\Content\" + fileToLoad))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // All spaces are removed before splitting, so fields cannot contain
                        // spaces; "Button, Play, L10, T20" becomes the fields Button, Play, L10
                        // and T20.
                        line = line.Replace(" ", "");
                        string[] obj = line.Split(',');
                        // Lines whose first field starts with an apostrophe act as comments, and
                        // blank lines are skipped.
                        if (!obj[0].StartsWith("'") && line.Replace(" ", "") != "")
                        {
                            //Should load in the form of section name, class_references, list of parameters
                            string classRef = types[obj[0]].ToString();
                            // Types are sought only in the entry executable. It is loaded from the
                            // current directory under the entry assembly's simple name (its full
                            // name up to the first comma) plus .exe, and is reloaded for every
                            // line. Mapped class names must therefore be namespace-qualified.
                            Assembly assembly = Assembly.LoadFile(Directory.GetCurrentDirectory() + @"\" + Assembly.GetEntryAssembly().FullName.Substring(0, Assembly.GetEntryAssembly().FullName.IndexOf(",")) + ".exe");
                            Type t = assembly.GetType(classRef);
                            // A section whose class name the executable does not contain is
                            // skipped silently; a section missing from the properties gives a null
                            // lookup above and ends in the exception below.
                            if (t != null)
                            {
                                List<string> data = new List<string>(obj);
                                // The mapped class needs a public constructor taking the adapter
                                // and a List<string>; the list holds every field, with the section
                                // name at index 0.
                                Object component = Activator.CreateInstance(t, new object[] { adapter, data });
                                // A created type that does not implement the interface is added as
                                // a null entry rather than rejected.
                                toBeReturned.Add(component as IRhinoGraphicsComponent);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, whether a missing file, an unknown section or a throwing
                // constructor, is replaced by this generic exception without the original
                // attached.
                throw new Exception("Error Parsing Load File - Shutting Down");
            }

            return toBeReturned;
        }


        public static List<RhinoXNA.RhinoGraphics.Rhino2D.IMenuItem> GetMenuItems(RhinoXNAAdapter adapter, string propertiesFile, string fileToLoad)
        {
            _types = LoadProperties(propertiesFile);
            return LoadMenuItems(adapter, _types, fileToLoad);
        }

        /// <summary>
        /// Parses the same way as LoadGraphics, but casts instances to menu items, so a class that
        /// is not a menu item yields a null entry.
        /// </summary>
        private static List<RhinoXNA.RhinoGraphics.Rhino2D.IMenuItem> LoadMenuItems(RhinoXNAAdapter adapter, Hashtable types, string fileToLoad)
        {
            List<RhinoXNA.RhinoGraphics.Rhino2D.IMenuItem> toBeReturned = new List<RhinoXNA.RhinoGraphics.Rhino2D.IMenuItem>();
            try
            {
                using (StreamReader sr = new StreamReader(Microsoft.Xna.Framework.Storage.StorageContainer.TitleLocation + @"\Content\" + fileToLoad))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.Replace(" ", "");
                        string[] obj = line.Split(',');
                        if (!obj[0].StartsWith("'") && line.Replace(" ", "") != "")
                        {
                            //Should load in the form of section name, class_references, list of parameters
                            string classRef = types[obj[0]].ToString();
                            Assembly assembly = Assembly.LoadFile(Directory.GetCurrentDirectory() + @"\" + Assembly.GetEntryAssembly().FullName.Substring(0, Assembly.GetEntryAssembly().FullName.IndexOf(",")) + ".exe");
                            Type t = assembly.GetType(classRef);
                            if (t != null)
                            {
                                List<string> data = new List<string>(obj);
                                Object button = Activator.CreateInstance(t, new object[] { adapter, data });
                                toBeReturned.Add(button as RhinoXNA.RhinoGraphics.Rhino2D.IMenuItem);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Like the graphics loader, every failure here surfaces only as this generic
                // message.
                throw new Exception("Error Parsing Load File - Shutting Down");
            }

            return toBeReturned;
        }

        private static Hashtable LoadProperties(string propertiesFile)
        {
            Hashtable toBeReturned = new Hashtable();
            try
            {
                using (StreamReader sr = new StreamReader(Microsoft.Xna.Framework.Storage.StorageContainer.TitleLocation + @"\Content\" + propertiesFile))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.Replace(" ", "");
                        // Text before the first '=' is the key and text between the first and
                        // second '=' is the value, so "Button = My.Space.ButtonClass" maps Button
                        // to My.Space.ButtonClass.
                        string[] obj = line.Split('=');
                        if (!obj[0].StartsWith("'") && line.Replace(" ", "") != "")
                        {
                            // A line without '=' fails on obj[1], and a repeated key makes
                            // Hashtable.Add throw; both end in the exception below.
                            toBeReturned.Add(obj[0], obj[1]);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("Error Parsing Properties File - Shutting Down");
            }

            return toBeReturned;
        }


        public static Vector2 GetPosition(RhinoXNAAdapter adapter, Microsoft.Xna.Framework.Graphics.Texture2D texture, string xPos, string yPos)
        {
            Vector2 vector;
            vector = new Vector2();

            // "center" in any case gives the safe area's center. Otherwise a leading C, L or R
            // offsets from the center, left edge or right edge, and anything else is read as an
            // absolute number. For a safe area whose Right is 1200, "R50" gives 1150.
            if (xPos.ToLower() == "center")
                vector.X = adapter.SCREEN_SAFE.Center.X;
            else if (xPos.StartsWith("C"))
                vector.X = adapter.SCREEN_SAFE.Center.X + float.Parse(xPos.Substring(1));
            else if (xPos.StartsWith("L"))
                vector.X = adapter.SCREEN_SAFE.Left + float.Parse(xPos.Substring(1));
            else if (xPos.StartsWith("R"))
                vector.X = adapter.SCREEN_SAFE.Right - float.Parse(xPos.Substring(1));
            else
                vector.X = float.Parse(xPos);

            // C adds to the center, B measures up from the bottom and T down from the top, so a
            // Bottom of 700 with "B30" gives 670.
            if (yPos.ToLower() == "center")
                vector.Y = adapter.SCREEN_SAFE.Center.Y;
            else if (yPos.StartsWith("C"))
                vector.Y = adapter.SCREEN_SAFE.Center.Y + float.Parse(yPos.Substring(1));
            else if (yPos.StartsWith("B"))
                vector.Y = adapter.SCREEN_SAFE.Bottom - float.Parse(yPos.Substring(1));
            else if (yPos.StartsWith("T"))
            {
                // TBG ignores the safe area and gives half the texture height plus the offset,
                // using integer halving, so a 101-pixel texture with "TBG20" gives 50 + 20 = 70.
                if (yPos.StartsWith("TBG"))
                    vector.Y = (texture.Height / 2) + float.Parse(yPos.Substring(3));
                else
                    vector.Y = adapter.SCREEN_SAFE.Top + float.Parse(yPos.Substring(1));
            }
            else
            {
                // float.Parse uses the current culture and throws on text it cannot read,
                // including lowercase prefixes such as "l10", since only "center" is matched
                // case-insensitively.
                vector.Y = float.Parse(yPos);
            }

            return vector;
        }


        /// <summary>
        /// Reads the same codes as the texture overload except TBG; here "TBG5" takes the T branch
        /// and fails parsing "BG5".
        /// </summary>
        public static Vector2 GetPosition(RhinoXNAAdapter adapter, string xPos, string yPos)
        {
            Vector2 vector;
            vector = new Vector2();

            if (xPos.ToLower() == "center")
                vector.X = adapter.SCREEN_SAFE.Center.X;
            else if (xPos.StartsWith("C"))
                vector.X = adapter.SCREEN_SAFE.Center.X + float.Parse(xPos.Substring(1));
            else if (xPos.StartsWith("L"))
                vector.X = adapter.SCREEN_SAFE.Left + float.Parse(xPos.Substring(1));
            else if (xPos.StartsWith("R"))
                vector.X = adapter.SCREEN_SAFE.Right - float.Parse(xPos.Substring(1));
            else
                vector.X = float.Parse(xPos);

            if (yPos.ToLower() == "center")
                vector.Y = adapter.SCREEN_SAFE.Center.Y;
            else if (yPos.StartsWith("C"))
                vector.Y = adapter.SCREEN_SAFE.Center.Y + float.Parse(yPos.Substring(1));
            else if (yPos.StartsWith("B"))
                vector.Y = adapter.SCREEN_SAFE.Bottom - float.Parse(yPos.Substring(1));
            else if (yPos.StartsWith("T"))
                vector.Y = adapter.SCREEN_SAFE.Top + float.Parse(yPos.Substring(1));
            else
                vector.Y = float.Parse(yPos);

            return vector;
        }



        /// <summary>
        /// "width" or "height" in any case take the texture's own dimension and anything else is
        /// parsed as a number, so "width" and "64" give the texture's width by 64.
        /// </summary>
        public static Vector2 GetBoundingVolume(Microsoft.Xna.Framework.Graphics.Texture2D texture, string width, string height)
        {
            Vector2 data = Vector2.Zero;
            if (width.ToLower() == "width")
                data.X = texture.Width;
            else
                data.X = float.Parse(width);

            if (height.ToLower() == "height")
                data.Y = texture.Height;
            else
                data.Y = float.Parse(height);

           return data;
        }

    }
}
