/*
 * Describes one auto-replacement rule for the property grid: a token that, once typed and followed
 * by a trigger key, is swapped for replacement text, with a marker string showing where the cursor
 * goes afterwards. The constructor and GetDefaults supply starting values, and ToString gives the
 * label each rule shows in a list. The type is marked obsolete, so every use raises a compiler
 * warning that points to AutoReplacement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SolroFen
{
    [Description("Auto Replacement")]
    [Obsolete("Use instead AutoReplacement")]
    public class AutoReplacementDef
    {
        /// <summary>
        /// Backing fields for the properties below; the constructor starts each new rule with the
        /// marker set to "#" and case sensitivity off.
        /// </summary>
        string token;
        string name;
        string cursorPositionMarker;
        string replacement;
        bool caseSensetive;

        [Description("Text token, that will be replaced if input is followed by Enter, Space, Tab or other configured character")]
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        [Description("Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// The DefaultValue of "#" matches what the constructor assigns, so the property grid shows
        /// an unchanged marker as the default and Reset restores it.
        /// </summary>
        [Description("Symbol used to specify new cursor location after token replacement is done")]
        [DefaultValue("#")]
        [DisplayName("Cursor position marker")]
        public string CursorPositionMarker
        {
            get
            {
                return cursorPositionMarker;
            }
            set
            {
                cursorPositionMarker = value;
            }
        }

        [EditorAttribute(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Replacement text will be inserted instead of matched token. Use # to specify position of cursor, after replacement.")]
        public string Replacement
        {
            get
            {
                return replacement;
            }
            set
            {
                replacement = value;
            }
        }

        [Description("Defines if token case should be considered")]
        [DefaultValue(false)]
        public bool CaseSensitive
        {
            get
            {
                return caseSensetive;
            }
            set
            {
                caseSensetive = value;
            }
        }

        public override string ToString()
        {
            // A null or empty token gets a hint text instead of a blank label, so a rule with no
            // token still shows up in a list.
            if (String.IsNullOrEmpty(Token)){
                return "() - embeded function call().\r\nClick [...] button on the right for full list";
            }

            return Token;
        }

        public AutoReplacementDef()
        {
            CursorPositionMarker = "#";
            CaseSensitive = false;
        }

        public static List<AutoReplacementDef> GetDefaults()
        {
            // Six sample rules; each sets the marker to "#" explicitly, and only SELECT*FROM turns
            // case sensitivity on. For example, the ".." rule yields "dbo." with the cursor where
            // the # stands, right after the dot.
            var ret = new List<AutoReplacementDef>();
            ret.Add(new AutoReplacementDef
            {
                Token = "()",
                Replacement = "()",
                CursorPositionMarker = "#",               
            });
           
            ret.Add(new AutoReplacementDef
            {
                Token = "..",
                Replacement = "dbo.#",
                CursorPositionMarker = "#",
               
            });
            
            // The replacement holds a CRLF and a tab, so the cursor ends up on a new, indented
            // line below the parentheses.
            ret.Add(new AutoReplacementDef
            {
                Token = "(+",
                Replacement = "()\r\n\t#",
                CursorPositionMarker = "#",
            });
            ret.Add(new AutoReplacementDef
            {
                Token = "dbo.",
                Replacement = "tblXXXXXXXXX #",
                CursorPositionMarker = "#",
            });
            ret.Add(new AutoReplacementDef
            {
                Token = "SELECT*FROM",
                Replacement = "SELECT #\r\nFROM ",
                CursorPositionMarker = "#",
                CaseSensitive = true,
            });
            ret.Add(new AutoReplacementDef
            {
                Token = "alter",
                Replacement = "CREATE",
                CursorPositionMarker = "#",
            });
           
            return ret;
        }
    }
}
