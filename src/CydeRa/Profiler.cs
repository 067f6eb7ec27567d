/*
 * Keeps a tree of timed sections under a hidden root, with a list of the sections still open.
 * Start adds a section under the last open one and Stop closes one by name, each taking a snapshot
 * from the CollectSnapshot handlers. Init must run first: it sets the level, starts the clock and
 * makes the root and the open list, and calling it again drops everything recorded. Every public
 * call does nothing while the level is 0 or below. Store walks the tree and writes each section,
 * with its start, duration and snapshots, as indented XML.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;

namespace CydeRa
{
    /// <summary>
    /// Times named sections of the run. A section started while others are open nests in the last
    /// of them. At each start and stop the CollectSnapshot handlers add values (memory, object
    /// counts); Store writes all sections as XML to the report file named by Init.
    /// </summary>
    public static class Profiler
    {
        /// <summary>
        /// Marked as flags, so the Memory test uses a bitwise and, and a combined value still
        /// counts as Memory.
        /// </summary>
        [Flags]
        public enum SnapshotValueFlags
        {
            None = 0,
            /// <summary>
            /// A size in bytes, reported in kilobytes.
            /// </summary>
            Memory = 1
        }

        /// <summary>
        /// Collects the values of one snapshot.
        /// </summary>
        public class CollectSnapshotEventArgs : EventArgs
        {
            private readonly List<SnapshotValue> _values = new List<SnapshotValue>();

            /// <summary>
            /// TakeSnapshot reads this after the handlers have run; the list is handed on to the
            /// section, not copied.
            /// </summary>
            internal List<SnapshotValue> Values { get { return _values; } }

            /// <summary>
            /// A plain value, reported with three decimals.
            /// </summary>
            public void Add(string name, double value)
            {
                Add(name, value, 3, SnapshotValueFlags.None);
            }

            /// <summary>
            /// Values keep the order the handlers add them in and are written in that order; a
            /// repeated name is kept twice.
            /// </summary>
            public void Add(string name, double value, int decimals, SnapshotValueFlags flags)
            {
                var snapshotValue = new SnapshotValue();
                snapshotValue.Name = name;
                snapshotValue.Value = value;
                snapshotValue.Decimals = decimals;
                snapshotValue.Flags = flags;
                _values.Add(snapshotValue);
            }
        }

        internal class SnapshotValue
        {
            public string Name;
            public double Value;
            public int Decimals;
            public SnapshotValueFlags Flags;
        }

        private class Section
        {
            public string Name;
            public string Description;
            public double StartTime;
            /// <summary>
            /// -1 marks a section not yet stopped. Real times are seconds since Init and never
            /// negative, so WriteSection can tell the two apart.
            /// </summary>
            public double StopTime = -1;
            /// <summary>
            /// StopValues stays null while the section runs, and WriteSection writes it only for
            /// stopped sections.
            /// </summary>
            public List<SnapshotValue> StartValues;
            public List<SnapshotValue> StopValues;
            public readonly List<Section> Children = new List<Section>();
        }

        private static string _reportFile;
        private static int _level;
        private static Stopwatch _clock;
        private static Section _root;
        /// <summary>
        /// The open sections in start order; the last one is where the next Start nests. Stopping a
        /// parent before its child leaves the child open, so later sections still nest under the
        /// child.
        /// </summary>
        private static List<Section> _open;

        public static event EventHandler<CollectSnapshotEventArgs> CollectSnapshot;

        /// <summary>
        /// Starts the profiler's clock; at level 0 the profiler records and writes nothing.
        /// </summary>
        public static void Init(string reportFile, int level)
        {
            _reportFile = reportFile;
            _level = level;
            _clock = Stopwatch.StartNew();
            _root = new Section();
            _open = new List<Section>();
        }

        public static void Start(string name)
        {
            Start(name, string.Empty);
        }

        public static void Start(string name, string description)
        {
            if (_level <= 0)
            {
                return;
            }
            var section = new Section();
            section.Name = name;
            section.Description = description;
            // The start time is read before the handlers run, and Stop reads its time before its
            // own snapshot. So the start snapshot's cost falls inside the section and the stop
            // snapshot's cost falls outside it.
            section.StartTime = _clock.Elapsed.TotalSeconds;
            section.StartValues = TakeSnapshot();
            var parent = _open.Count > 0 ? _open[_open.Count - 1] : _root;
            parent.Children.Add(section);
            _open.Add(section);
        }

        /// <summary>
        /// Stops the last started open section of that name; a name not open is ignored.
        /// </summary>
        public static void Stop(string name)
        {
            if (_level <= 0)
            {
                return;
            }
            // Searching from the end closes the innermost of two open sections with the same name.
            for (int i = _open.Count - 1; i >= 0; i--)
            {
                var section = _open[i];
                if (section.Name == name)
                {
                    section.StopTime = _clock.Elapsed.TotalSeconds;
                    section.StopValues = TakeSnapshot();
                    _open.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the report; a section still open is written with its time so far and
        /// running="true".
        /// </summary>
        public static void Store()
        {
            if (_level <= 0)
            {
                return;
            }
            // The report folder is made if it is missing. The file is overwritten on each call, so
            // a later Store writes a fresh report of everything recorded so far.
            var folder = Path.GetDirectoryName(Path.GetFullPath(_reportFile));
            Directory.CreateDirectory(folder);
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            using (var writer = XmlWriter.Create(_reportFile, settings))
            {
                writer.WriteStartElement("ProfilerReport");
                writer.WriteAttributeString("level", _level.ToString(CultureInfo.InvariantCulture));
                foreach (var section in _root.Children)
                {
                    // The current time is read once per top-level section, and its whole subtree
                    // uses that value for the durations of running sections.
                    WriteSection(writer, section, _clock.Elapsed.TotalSeconds);
                }
                writer.WriteEndElement();
            }
        }

        private static List<SnapshotValue> TakeSnapshot()
        {
            var args = new CollectSnapshotEventArgs();
            if (CollectSnapshot != null)
            {
                // Handlers get a null sender.
                CollectSnapshot(null, args);
            }
            return args.Values;
        }

        private static void WriteSection(XmlWriter writer, Section section, double now)
        {
            var running = section.StopTime < 0;
            writer.WriteStartElement("Section");
            writer.WriteAttributeString("name", section.Name);
            writer.WriteAttributeString("description", section.Description);
            writer.WriteAttributeString("start", Format(section.StartTime, 3));
            writer.WriteAttributeString("duration", Format((running ? now : section.StopTime) - section.StartTime, 3));
            if (running)
            {
                writer.WriteAttributeString("running", "true");
            }
            WriteSnapshot(writer, "Start", section.StartValues);
            if (!running)
            {
                WriteSnapshot(writer, "Stop", section.StopValues);
            }
            foreach (var child in section.Children)
            {
                WriteSection(writer, child, now);
            }
            writer.WriteEndElement();
        }

        private static void WriteSnapshot(XmlWriter writer, string name, List<SnapshotValue> values)
        {
            // With no handlers the lists are empty, and then no Start or Stop element is written.
            if (values.Count == 0)
            {
                return;
            }
            writer.WriteStartElement(name);
            foreach (var value in values)
            {
                writer.WriteStartElement("Value");
                writer.WriteAttributeString("name", value.Name);
                if ((value.Flags & SnapshotValueFlags.Memory) != 0)
                {
                    // Memory values are divided by 1024: 3145728 bytes with 3 decimals is written
                    // as 3072.000 with unit KB.
                    writer.WriteAttributeString("value", Format(value.Value / 1024, value.Decimals));
                    writer.WriteAttributeString("unit", "KB");
                }
                else
                {
                    writer.WriteAttributeString("value", Format(value.Value, value.Decimals));
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private static string Format(double value, int decimals)
        {
            // Invariant culture keeps the decimal point a dot; F with 3 decimals turns 1.23456
            // into 1.235.
            return value.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }
    }
}
