/*
 * Turns script text into a ScriptData tree and holds the settings its items read back. Parse
 * splits the text into statements, turns each statement containing a brace into a ScriptSection
 * one level deeper, analysed when complete is true, and every other one into a ScriptItem split at
 * its first equals sign. Items keep a reference to this manager and apply its formatter chain when
 * read, so formatters and identifier flags take effect at read time. ParseFile joins a file's
 * lines and hands them to Parse at depth 0.
 */
using System.Collections.Generic;
using Galvevex.Collections;

namespace Galvevex.Scripting
{
    public class ScriptManager
    {
        public event System.EventHandler FileReadCompleted;
        public event System.EventHandler ScriptItemCompleted;

        private List<IStringFormatter> fStringFormatters;
        private int fProgressTrackDepth;
        private bool fFormatSectionIdentifiers, fFormatItemIdentifiers;
        private bool fCompleteAnalysis;

        public ScriptManager()
        {
            fStringFormatters = new List<IStringFormatter>();
            fFormatItemIdentifiers = false;
            fFormatSectionIdentifiers = false;
            fProgressTrackDepth = 0;
            fCompleteAnalysis = false;
        }

        /// <summary>
        /// Each formatter receives the previous one's output, in order of addition; e.g. replacing
        /// a with b, then b with c, turns "a" into "c".
        /// </summary>
        public string FormatString(string data)
        {
            foreach (IStringFormatter f in fStringFormatters)
            {
                data = f.FormatString(data);
            }

            return data;
        }

        public bool FormatSectionIdentifiers
        {
            get { return fFormatSectionIdentifiers; }
            set { fFormatSectionIdentifiers = value; }
        }

        public int ProgressTrackDepth
        {
            get { return fProgressTrackDepth; }
            set { fProgressTrackDepth = value; }
        }

        public bool FormatItemIdentifiers
        {
            get { return fFormatItemIdentifiers; }
            set { fFormatItemIdentifiers = value; }
        }

        public bool CompleteAnalysis
        {
            get { return fCompleteAnalysis; }
            set { fCompleteAnalysis = value; }
        }

        public void AddStringFormatter(IStringFormatter formatter)
        {
            fStringFormatters.Add(formatter);
        }

        public ScriptData Parse(string data, int depth, bool complete)
        {
            // The argument overwrites CompleteAnalysis, so the property reflects the latest Parse
            // call.
            fCompleteAnalysis = complete;

            ScriptData sd = new ScriptData(this);
            data = String.RemoveSpaces(data);

            int brace1, brace2;

            StringCollection items = new StringCollection();

            while (data.Length > 0)
            {
                // Each pass keeps the text before index as one statement and discards the
                // character at index, looping until nothing is left.
                int index = String.FirstIndexOutsidePairs(data, ";", "{", "}");

                items.Add(data.Substring(0, index));

                data = data.Substring(index + 1);
            }

            int count = 0;

            foreach (string str in items)
            {
                if (String.Contains(str, "{"))
                {
                    // E.g. "Box{w=1;}" yields identifier "Box" and the contents of its first brace
                    // pair.
                    string identifier = str.Substring(0, str.IndexOf("{"));

                    ScriptSection ss = new ScriptSection(this, identifier, String.GetContentsOfFirstPair(str, "{", "}", out brace1, out brace2), depth + 1);

                    if (complete)
                        ss.Analyze();

                    sd.AddSection(ss);
                }
                else
                {
                    // Split at the first equals sign: "a=b=c" gives identifier "a" and data "b=c";
                    // a statement without one makes IndexOf return -1 and Substring throw.
                    string identifier = str.Substring(0, str.IndexOf("="));

                    ScriptItem si = new ScriptItem(this, identifier, str.Substring(str.IndexOf("=") + 1, str.Length - str.IndexOf("=") - 1));

                    sd.AddItem(si);
                }

                // Progress is reported only at the tracked depth, with a boxed int percentage as
                // sender, computed before count grows: four statements report 0, 25, 50 and 75.
                if (depth == fProgressTrackDepth)
                {
                    if (ScriptItemCompleted != null)
                        ScriptItemCompleted((int)(100f * count / items.Count), System.EventArgs.Empty);
                }

                count++;
            }

            return sd;
        }

        public ScriptData Parse(string data, int depth)
        {
            return Parse(data, depth, true);
        }

        public ScriptData ParseFile(string filePath, bool complete)
        {
            System.IO.StreamReader sr = System.IO.File.OpenText(filePath);

            string data = "";
            string line = sr.ReadLine();

            while (line != null)
            {
                // Lines are joined without separators; a line containing // gets a marker
                // appended, marking for later steps where that line ended.
                data += line;

                if (String.Contains(line, "//"))
                {
                    data += "END_OF_COMMENT_LINE";
                }

                line = sr.ReadLine();
            }

            sr.Close();

            // Raised with a null sender once reading finishes, before any parsing.
            if (FileReadCompleted != null)
                FileReadCompleted(null, System.EventArgs.Empty);

            return Parse(data, 0, complete);
        }

        public ScriptData ParseFile(string filePath)
        {
            return ParseFile(filePath, true);
        }
    }
}
