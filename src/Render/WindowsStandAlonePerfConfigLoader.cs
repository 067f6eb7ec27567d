/*
 * Saves and loads user settings held in static PerformanceController properties. They are stored
 * as one XML element whose attributes carry graphics level, fullscreen and windowed resolutions,
 * two fullscreen flags, four sound levels and two gameplay toggles. The file lives in a folder
 * under My Documents named after the assembly title, fixed when the class is first used. Save
 * writes each value with ToString. Load parses each attribute back with TryParse, applies only
 * those that parse, and returns false if any did not. Save and Load log exceptions through
 * CLI.Warning and return false instead of throwing.
 */
using System;
using System.Xml;
using Lobby.Tools;
using CydeRa;

namespace Render
{
    internal class WindowsStandAlonePerfConfigLoader : IPerfConfigLoader
    {
        private const string PERF_CONFIG_FILE_NAME = "gameoptions.cfg";
        private const string PERF_ELEMENT_NAME = "PerformanceConfig";

        /// <summary>
        /// Built from the documents folder, a My Games subfolder and the assembly title. It ends in
        /// a separator so the file name can be appended directly.
        /// </summary>
        private static readonly string _dir = EnvironmentUtils.MyDocumentsFolder + System.IO.Path.DirectorySeparatorChar +
                                              "My Games" + System.IO.Path.DirectorySeparatorChar +
                                              AssemblyInfoAccessor.Title + System.IO.Path.DirectorySeparatorChar;

        /// <summary>
        /// Nothing in this class reassigns this path after static initialisation.
        /// </summary>
        private static string _perfConfigPath = _dir + PERF_CONFIG_FILE_NAME;
        public static string PerfConfigPath
        {
            get { return _perfConfigPath; }
        }

        /// <summary>
        /// Returns false only when writing throws, with the message sent to CLI.Warning. Exceptions
        /// from creating the directory happen outside the try and are not caught.
        /// </summary>
        public bool Save()
        {
            // The XML writer does not create missing folders, so the directory has to exist
            // before the file is opened.
            if (!System.IO.Directory.Exists(_dir))
                System.IO.Directory.CreateDirectory(_dir);

            var settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = System.Text.Encoding.UTF8;
            settings.IndentChars = "\r\n";
            settings.NewLineOnAttributes = true;
            settings.IndentChars = "  ";

            try
            {
                // Passing a path makes XmlTextWriter create the file or overwrite an existing one.
                // Leaving the using block disposes the writer and closes the file.
                using (var xml = new XmlTextWriter(_perfConfigPath, settings.Encoding))
                {
                    xml.Formatting = Formatting.Indented;
                    xml.WriteStartDocument();
                    xml.WriteStartElement(PERF_ELEMENT_NAME);

                    // Values are written with ToString, so booleans come out as True or False and
                    // floats use the current culture's number format. Load parses them under the
                    // current culture too.
                    xml.WriteAttributeString("graphics_level", PerformanceController.GraphicsLevel.ToString());

                    // Width and height are stored as separate attributes; the Resolution's refresh
                    // rate is not saved.
                    xml.WriteAttributeString("resolution_width", PerformanceController.Resolution.width.ToString());
                    xml.WriteAttributeString("resolution_height", PerformanceController.Resolution.height.ToString());

                    xml.WriteAttributeString("resolution_window_width",
                                             PerformanceController.ResolutionWindow.width.ToString());
                    xml.WriteAttributeString("resolution_window_height",
                                             PerformanceController.ResolutionWindow.height.ToString());

                    xml.WriteAttributeString("full_screen", PerformanceController.FullScreen.ToString());
                    xml.WriteAttributeString("full_screen_castle", PerformanceController.FullScreenCastle.ToString());
                    xml.WriteAttributeString("master_sound_level", PerformanceController.MasterSoundLevel.ToString());
                    xml.WriteAttributeString("voice_level", PerformanceController.VoiceLevel.ToString());
                    xml.WriteAttributeString("music_level", PerformanceController.MusicLevel.ToString());
                    xml.WriteAttributeString("fx_level", PerformanceController.FxLevel.ToString());
                    xml.WriteAttributeString("move_on_left_click", PerformanceController.MoveOnLeftClick.ToString());
                    xml.WriteAttributeString("auto_accept_battle", PerformanceController.AutoAcceptBattle.ToString());
                    xml.WriteEndElement();
                }
            }
            catch (Exception e)
            {
                CLI.Warning("Error during saving performance configs: {0}", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false if the file does not exist, if reading throws, or if any attribute is
        /// missing or fails to parse. In that last case, the values that did parse are still
        /// applied, so a partial file updates only some settings.
        /// </summary>
        public bool Load()
        {
            var succeed = true;
            if (System.IO.File.Exists(_perfConfigPath))
            {
                try
                {
                    using (var xml = new XmlTextReader(_perfConfigPath))
                    {
                        // With no resolver, the reader does not fetch external references such as
                        // a DTD.
                        xml.XmlResolver = null;
                        // Positions the reader on the first PerformanceConfig element; each block
                        // below reads one or two attributes from it.
                        xml.ReadToFollowing(PERF_ELEMENT_NAME);

                        {
                            var readedValue = xml.GetAttribute("graphics_level");
                            var graphicsLevel = 0;
                            // Each block follows the same pattern. A missing, empty or unparsable
                            // attribute leaves the PerformanceController value unchanged and
                            // clears succeed, and the next block still runs.
                            if ((!String.IsNullOrEmpty(readedValue)) &&
                                int.TryParse(readedValue, out graphicsLevel))
                                PerformanceController.GraphicsLevel = graphicsLevel;
                            else
                                succeed = false;
                        }

                        {
                            var readedValueW = xml.GetAttribute("resolution_width");
                            var readedValueH = xml.GetAttribute("resolution_height");
                            var width = 0;
                            var height = 0;
                            // Both halves must parse, or neither is applied. The pair is handed to
                            // ValidateFullScreenResolution rather than assigned to a property
                            // directly.
                            if ((!String.IsNullOrEmpty(readedValueW)) &&
                                int.TryParse(readedValueW, out width)
                                &&
                                (!String.IsNullOrEmpty(readedValueH)) &&
                                int.TryParse(readedValueH, out height))
                                PerformanceController.ValidateFullScreenResolution(new UnityEngine.Resolution
                                                                                   { width = width, height = height });
                            else
                                succeed = false;
                        }

                        {
                            var readedValueW = xml.GetAttribute("resolution_window_width");
                            var readedValueH = xml.GetAttribute("resolution_window_height");
                            var width = 0;
                            var height = 0;
                            // The windowed pair, unlike the fullscreen one, is assigned straight
                            // to ResolutionWindow.
                            if ((!String.IsNullOrEmpty(readedValueW)) &&
                                int.TryParse(readedValueW, out width)
                                &&
                                (!String.IsNullOrEmpty(readedValueH)) &&
                                int.TryParse(readedValueH, out height))
                                PerformanceController.ResolutionWindow = new UnityEngine.Resolution
                                                                         { width = width, height = height };
                            else
                                succeed = false;
                        }

                        {
                            var readedValue = xml.GetAttribute("full_screen");
                            var _fullScreen = false;
                            // bool.TryParse accepts True or False in any letter case, which
                            // matches what Save writes.
                            if ((!String.IsNullOrEmpty(readedValue)) &&
                                bool.TryParse(readedValue, out _fullScreen))
                                PerformanceController.FullScreen = _fullScreen;
                            else
                                succeed = false;
                        }

                        {
                            var readedValue = xml.GetAttribute("full_screen_castle");
                            var _fullScreenCastle = false;
                            if ((!String.IsNullOrEmpty(readedValue)) &&
                                bool.TryParse(readedValue, out _fullScreenCastle))
                                PerformanceController.FullScreenCastle = _fullScreenCastle;
                            else
                                succeed = false;
                        }

                        {
                            var readedValue = xml.GetAttribute("master_sound_level");
                            var masterSoundLevel = 0f;
                            // Float levels are parsed with the current culture, the same one Save
                            // used. This code applies no range check before assigning.
                            if ((!String.IsNullOrEmpty(readedValue)) &&
                                float.TryParse(readedValue, out masterSoundLevel))
                                PerformanceController.MasterSoundLevel = masterSoundLevel;
                            else
                                succeed = false;
                        }

                        {
                            var readedValue = xml.GetAttribute("voice_level");
                            var soundLevel = 0f;
                            if ((!String.IsNullOrEmpty(readedValue)) &&
                                float.TryParse(readedValue, out soundLevel))
                                PerformanceController.VoiceLevel = soundLevel;
                            else
                                succeed = false;
                        }

                        {
                            var readedValue = xml.GetAttribute("music_level");
                            var musicLevel = 0f;
                            if ((!String.IsNullOrEmpty(readedValue)) &&
                                float.TryParse(readedValue, out musicLevel))
                                PerformanceController.MusicLevel = musicLevel;
                            else
                                succeed = false;
                        }

                        {
                            var readedValue = xml.GetAttribute("fx_level");
                            var soundLevel = 0f;
                            if ((!String.IsNullOrEmpty(readedValue)) &&
                                float.TryParse(readedValue, out soundLevel))
                                PerformanceController.FxLevel = soundLevel;
                            else
                                succeed = false;
                        }

                        {
                            var readedValue = xml.GetAttribute("move_on_left_click");
                            var moveOnLeftClick = false;
                            if ((!String.IsNullOrEmpty(readedValue)) &&
                                bool.TryParse(readedValue, out moveOnLeftClick))
                                PerformanceController.MoveOnLeftClick = moveOnLeftClick;
                            else
                                succeed = false;
                        }

                        {
                            var readedValue = xml.GetAttribute("auto_accept_battle");
                            var autoAcceptBattle = false;
                            if ((!String.IsNullOrEmpty(readedValue)) &&
                                bool.TryParse(readedValue, out autoAcceptBattle))
                                PerformanceController.AutoAcceptBattle = autoAcceptBattle;
                            else
                                succeed = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception while opening or reading, including malformed XML, is logged
                    // and gives false. Settings applied before the failure stay applied.
                    CLI.Warning("Error during loading performance configs: {0}", e.Message);
                    return false;
                }

                return succeed;
            }
            // When no file exists at the path, no setting changes and the result is false.
            return false;
        }

        /// <summary>
        /// File.Delete does not throw for a missing file when its folder exists, so this returns
        /// true in that case. A missing folder or other IO errors propagate as exceptions.
        /// </summary>
        public bool Delete()
        {
            System.IO.File.Delete(_perfConfigPath);
            return true;
        }
    }
}
