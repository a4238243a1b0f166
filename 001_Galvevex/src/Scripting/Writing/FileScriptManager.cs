/*
 * Settings for script writing: an ordered chain of formatters plus flags saying whether item and
 * section identifiers also pass through it.
 */
using System.Collections.Generic;
using Galvevex.Scripting;

namespace Galvevex.Scripting.Writing
{
    public class FileScriptManager{
        private List<IStringFormatter> fStringFormatters;
        private bool fFormatSectionIdentifiers, fFormatItemIdentifiers;

        public FileScriptManager(){
            fStringFormatters = new List<IStringFormatter>();
            fFormatItemIdentifiers = false;
            fFormatSectionIdentifiers = false;
        }

        public bool FormatSectionIdentifiers{
            get { return fFormatSectionIdentifiers; }
            set { fFormatSectionIdentifiers = value; }
        }

        public bool FormatItemIdentifiers{
            get { return fFormatItemIdentifiers; }
            set { fFormatItemIdentifiers = value; }
        }

        /// <summary>
        /// Each formatter gets the previous one's output, in the order added; with none added the
        /// input comes back unchanged.
        /// </summary>
        public string FormatString(string data){
            foreach (IStringFormatter f in fStringFormatters){
                data = f.FormatString(data);
            }

            return data;
        }

        /// <summary>
        /// There is no duplicate check, so adding the same formatter twice applies it twice.
        /// </summary>
        public void AddStringFormatter(IStringFormatter formatter){
            fStringFormatters.Add(formatter);
        }
    }
}
