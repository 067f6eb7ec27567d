/*
 * Saves the open cells of a MapData grid as an XML SectionsSet file. It creates the directory and
 * the file if needed, then writes, under a static lock, one Item per open cell holding its x and y
 * indices. It returns false with a logged message if writing throws.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace Unity.Components.MapEditor
{
    public static class DataExporter
    {
        /// <summary>
        /// Serialises writes made through this class, so two saves cannot interleave output.
        /// </summary>
        private static object _locker = new object();

        public static bool SaveSectionsSet(MapData data, string path)
        {
            var directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory))
            {
                // Directory and file creation run outside the try, so exceptions here reach the
                // caller instead of returning false.
                Directory.CreateDirectory(directory);
            }
            if (!File.Exists(path))
            {
                var fs = File.Create(path);
                fs.Close();                
            }
            try
            {
                lock (_locker)
                {
                    // Append is false, so any previous file content is replaced.
                    var sw = new StreamWriter(path, false, Encoding.UTF8);
                    sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                    sw.WriteLine("<SectionsSet>");
                    sw.WriteLine("<Sections>");
                    for (int i = 0; i < data.Sections.GetLength(0); i++)
                    {
                        for (int j = 0; j < data.Sections.GetLength(1); j++)
                        {
                            // Example: on a 2x2 grid where only cell (1,0) is open, a single Item
                            // with x 1 and y 0 is written.
                            if (data.Sections[i, j].IsOpen)
                            {
                                sw.WriteLine("<Item>");
                                sw.WriteLine(string.Format("<x>{0}</x>", i));
                                sw.WriteLine(string.Format("<y>{0}</y>", j));
                                sw.WriteLine("</Item>");
                            }
                        }
                    }
                    sw.WriteLine("</Sections>");
                    sw.WriteLine("</SectionsSet>");
                    Debug.Log(string.Format("SectionsSet was succesfully writed to '{0}'", path));
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
                return false;
            }

            return true;
        }
    }
}
