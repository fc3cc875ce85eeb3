/*
 * Builds and applies the interface translations. The first pass walks Form1 and a temporary
 * FormMessage and records each translatable control's Name and current Text into
 * DictClass.langDictOrig. That dictionary is both the reference set of keys and the English
 * fallback. When a language is chosen, its embedded resource or the custom file is parsed into
 * langDictOther, topped up from the original, assigned to DictClass.langDict and written back onto
 * the controls by name. languageChangedInit must run before currentLanguageOut, which otherwise
 * turns the languages menu off; getTextFromDict serves single strings from the same dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static addleds.Properties.Settings;

namespace addleds
{
    internal class LangClass
    {
        private static Properties.Settings savedSettings = Properties.Settings.Default;
        /// <summary>
        /// Resolved from the open forms by name when the class is first used, so the class must not
        /// be touched before Form1 is open; otherwise every Form1 access below meets null.
        /// </summary>
        private static Form1 Form1 = (Form1)Application.OpenForms["Form1"];

        /// <summary>
        /// Separator between key and value, used both when the custom file is written and when
        /// language text is parsed.
        /// </summary>
        public const string langSeparator = "=";
        public static string languageFileName = "";
        public static string languageFileFullPath = "";
        /// <summary>
        /// Set only after the original dictionary was built with the languages menu still enabled;
        /// it makes languageChangedInit a one-time step and gates currentLanguageOut.
        /// </summary>
        private static bool languageChanged = false;
        /// <summary>
        /// Controls and menu items whose names are listed here stay out of the original dictionary,
        /// and so do the sub-items of a listed menu item.
        /// </summary>
        public static List<string> ignoredItems = new List<string>();


        /// <summary>
        /// Matched by exact runtime type, so a class derived from one of these is not translated
        /// unless it is listed itself.
        /// </summary>
        private static Type[] controlTypes = { typeof(RadioButton), typeof(CheckBox), typeof(Button), typeof(GroupBox), typeof(TabPage) };
        /// <summary>
        /// Tags each language menu item with a LanguagesEnum value taken from its name, so the
        /// click handler can read the language from Tag; separators and the translate item are left
        /// untagged.
        /// </summary>
        public static void langMenuInit(ToolStripMenuItem rootMenu)
        {
            //a menü nevek alapból nem azok, mint a nyelvek, de a tag érték tartalmazza a helyes nyelvet
            //a tag érték megnézése és beállítása a helyes nyelvként
            try
            {
                List<LanguagesEnum> languages = Enum.GetValues(typeof(LanguagesEnum)).Cast<LanguagesEnum>().ToList();
                foreach (ToolStripItem item in rootMenu.DropDownItems)
                {
                    if (!(item is ToolStripSeparator) && item != Form1.translateMenu)
                    {
                        // Items whose name contains no language name keep English.
                        item.Tag = LanguagesEnum.English;
                        for (int i = 0; i < languages.Count; i++)
                        {
                            // Case-insensitive substring test in enum order, and the first hit
                            // wins; e.g. an item named hungarianToolStripMenuItem gets Hungarian.
                            if (item.Name.ToLower().Contains(languages[i].ToString().ToLower()))
                            {
                                item.Tag = languages[i];
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure while tagging turns the languages menu off, which the later steps
                // treat as translation being unavailable.
                Form1.languagesMenu.Enabled = false;
            }
        }
        public static void languageChangedInit()
        {
            if (languageChanged)
            {
                return;
            }

            // E.g. for a process named addleds the custom file is addleds-lang.txt next to the
            // executable.
            languageFileName = Process.GetCurrentProcess().ProcessName + "-lang.txt";
            languageFileFullPath = Path.Combine(Application.StartupPath, languageFileName);

            initLangDictOrig();

            // If harvesting Form1 failed, the flag stays false, and currentLanguageOut keeps the
            // menu off.
            if (!Form1.languagesMenu.Enabled)
            {
                return;
            }

            languageChanged = true;
        }
        /// <summary>
        /// Chooses the active dictionary from the saved currentLanguage int and then pushes its
        /// texts onto the given form.
        /// </summary>
        public static void currentLanguageOut(Form form)
        {
            if (!languageChanged)
            {
                Form1.languagesMenu.Enabled = false;
                return;
            }
            try
            {
                // Built-in languages come from embedded resources; enum values without a case
                // here, such as Spanish, fall to default and show the original texts.
                switch (savedSettings.currentLanguage)
                {
                    case (int)LanguagesEnum.English:
                        DictClass.langDict = DictClass.langDictOrig;
                        break;
                    case (int)LanguagesEnum.Hungarian:
                        buildlangDictOther(Properties.Resources.addleds_lang_hu);
                        DictClass.langDict = DictClass.langDictOther;
                        break;
                    case (int)LanguagesEnum.BrazilianPortuguese:
                        buildlangDictOther(Properties.Resources.addleds_lang_ptbr);
                        DictClass.langDict = DictClass.langDictOther;
                        break;
                    case (int)LanguagesEnum.Korean:
                        buildlangDictOther(Properties.Resources.addleds_lang_kr);
                        DictClass.langDict = DictClass.langDictOther;
                        break;
                    case (int)LanguagesEnum.French:
                        buildlangDictOther(Properties.Resources.addleds_lang_fr);
                        DictClass.langDict = DictClass.langDictOther;
                        break;
                    case (int)LanguagesEnum.Russian:
                        buildlangDictOther(Properties.Resources.addleds_lang_ru);
                        DictClass.langDict = DictClass.langDictOther;
                        break;
                    case (int)LanguagesEnum.Italian:
                        buildlangDictOther(Properties.Resources.addleds_lang_it);
                        DictClass.langDict = DictClass.langDictOther;
                        break;
                    case (int)LanguagesEnum.Romanian:
                        buildlangDictOther(Properties.Resources.addleds_lang_ro);
                        DictClass.langDict = DictClass.langDictOther;
                        break;
                    case (int)LanguagesEnum.Hebrew:
                        buildlangDictOther(Properties.Resources.addleds_lang_he);
                        DictClass.langDict = DictClass.langDictOther;
                        break;
                    case (int)LanguagesEnum.Custom:
                        // A missing custom file falls back to the original texts and saves English
                        // as the current choice.
                        if (File.Exists(languageFileFullPath))
                        {
                            buildlangDictOther(File.ReadAllText(languageFileFullPath));
                            DictClass.langDict = DictClass.langDictOther;
                        }
                        else
                        {
                            DictClass.langDict = DictClass.langDictOrig;
                            savedSettings.currentLanguage = (int)LanguagesEnum.English;
                            savedSettings.Save();
                        }
                        break;
                    default:
                        DictClass.langDict = DictClass.langDictOrig;
                        break;
                }
            }
            catch
            {
                // Any failure while reading or parsing reverts to the original texts, the English
                // flag icon and a saved English setting.
                DictClass.langDict = DictClass.langDictOrig;
                Form1.languagesMenu.Image = Properties.Resources.en;
                savedSettings.currentLanguage = (int)LanguagesEnum.English;
                savedSettings.Save();
            }

            // Runs after a fallback too, and every dictionary it can receive covers all original
            // keys.
            applyLangDict(form);
        }
        /// <summary>
        /// Recursive walk. Listed control types get their Text by Name, a MenuStrip hands its items
        /// to applyLangDictForStripItems, and the children of every control are visited either way.
        /// </summary>
        public static void applyLangDict(Control control)
        {
            // Needs DictClass.langDict to be assigned; names missing from it keep their current
            // text.
            if (controlTypes.Contains(control.GetType()) && DictClass.langDict.ContainsKey(control.Name))
            {
                control.Text = DictClass.langDict[control.Name];
            }
            else if (control is MenuStrip)
            {
                applyLangDictForStripItems(((MenuStrip)control).Items);
            }

            foreach (Control child in control.Controls)
            {
                applyLangDict(child);
            }
        }
        /// <summary>
        /// Only ToolStripMenuItem entries are translated, and their drop-downs are visited
        /// recursively at any depth.
        /// </summary>
        private static void applyLangDictForStripItems(ToolStripItemCollection collection)
        {
            foreach (ToolStripItem item in collection)
            {
                if (item is ToolStripMenuItem)
                {
                    ToolStripMenuItem tsm = item as ToolStripMenuItem;
                    if (DictClass.langDict.ContainsKey(tsm.Name))
                    {
                        tsm.Text = DictClass.langDict[tsm.Name];
                    }

                    if (tsm.HasDropDown)
                    {
                        applyLangDictForStripItems(tsm.DropDownItems);
                    }
                }
            }
        }
        /// <summary>
        /// Fills langDictOrig from Form1 first; if that fails, the languages menu is disabled and
        /// the rest is skipped. A FormMessage is then built only so that its texts join the
        /// dictionary, and it is disposed afterwards; errors in that part are ignored.
        /// </summary>
        private static void initLangDictOrig()
        {
            try
            {
                addFormToLangDictOrig(Form1);
            }
            catch
            {
                Form1.languagesMenu.Enabled = false;
                return;
            }

            try
            {
                FormMessage tempFM = new FormMessage("", "", false, null);
                addFormToLangDictOrig(tempFM);
                tempFM.Dispose();
            }
            catch { }
        }
        /// <summary>
        /// Same tree walk as applyLangDict, but it records texts instead of setting them; controls
        /// with a blank Name or Text are skipped.
        /// </summary>
        private static void addFormToLangDictOrig(Control control)
        {
            if (controlTypes.Contains(control.GetType()) && !String.IsNullOrWhiteSpace(control.Name) && !String.IsNullOrWhiteSpace(control.Text) && !ignoredItems.Contains(control.Name))
            {
                addItemToLangDictOrig(control.Name, control.Text);
            }
            else if (control is MenuStrip && !ignoredItems.Contains(control.Name))
            {
                addStripItems(((MenuStrip)control).Items);
            }

            foreach (Control child in control.Controls)
            {
                addFormToLangDictOrig(child);
            }
        }
        private static void addStripItems(ToolStripItemCollection collection)
        {
            foreach (ToolStripItem item in collection)
            {
                // Sub-items are visited only when the parent passed this filter, so an ignored or
                // blank parent hides its whole branch.
                if (!String.IsNullOrWhiteSpace(item.Text) && item is ToolStripMenuItem && !ignoredItems.Contains(item.Name))
                {
                    ToolStripMenuItem tsm = item as ToolStripMenuItem;

                    // Single-character and image-only items stay out of the dictionary, but their
                    // drop-downs are still searched.
                    if (item.Text.Length > 1 && item.DisplayStyle != ToolStripItemDisplayStyle.Image)
                    {
                        addItemToLangDictOrig(item.Name, item.Text);
                    }

                    if (tsm.HasDropDown)
                    {
                        addStripItems(tsm.DropDownItems);
                    }
                }
            }
        }
        private static void addItemToLangDictOrig(string key, string value)
        {
            //több helyem hozzáadják a pipának a nevet, meg a szöveget, de valójában csak egyszer kell
            if (!String.IsNullOrWhiteSpace(key) && !DictClass.langDictOrig.ContainsKey(key))
            {
                // The first text seen for a key is kept; later ones are dropped, so Add never
                // meets a duplicate key.
                DictClass.langDictOrig.Add(key, value);
            }
        }

        /// <summary>
        /// Writes langDictOrig to the custom file as UTF-8 lines in the "key = value" form that
        /// buildlangDictOther reads. An existing file is left untouched, and errors are shown
        /// through FormMessage.ExceptionTextOut.
        /// </summary>
        public static void saveCustomFile()
        {
            try
            {
                //ha létezik saját fájl akkor nem írom felül
                if (File.Exists(languageFileFullPath))
                {
                    return;
                }

                StringBuilder stringBuilder = new StringBuilder(10000);

                foreach (KeyValuePair<string, string> kv in DictClass.langDictOrig)
                {
                    // E.g. key Foo with text Bar gives the line "Foo = Bar"; the spaces are
                    // removed by Trim when the file is read back.
                    stringBuilder.Append(kv.Key + " " + langSeparator + " " + kv.Value + Environment.NewLine);
                }

                File.WriteAllText(languageFileFullPath, stringBuilder.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                FormMessage.ExceptionTextOut(ex);
            }
        }

        /// <summary>
        /// "key = value" formájú sorokat tartalmazó szövegből felépíti a langDictOther-t
        /// </summary>
        /// <param name="langText"></param>
        public static void buildlangDictOther(string langText)
        {
            // Cleared on every call, so switching languages never mixes entries from two
            // languages.
            DictClass.langDictOther.Clear();

            // Splitting on the \r and \n characters separately leaves empty pieces between them;
            // those yield one part and are skipped below.
            foreach (string line in langText.Split(Environment.NewLine.ToCharArray()))
            {
                try
                {
                    string[] splitData = line.Split(langSeparator.ToCharArray());
                    // A line with no "=" or with more than one gives a part count other than two
                    // and is ignored; e.g. "a = b = c" splits into three parts.
                    if (splitData.Count() != 2)
                    {
                        continue;
                    }
                    splitData[0] = splitData[0].Trim();
                    // Keys unknown to langDictOrig and blank values are dropped. A repeated key
                    // makes Add throw, the catch swallows it, and the first occurrence stays.
                    if (DictClass.langDictOrig.ContainsKey(splitData[0]) && !string.IsNullOrWhiteSpace(splitData[1]))
                    {
                        DictClass.langDictOther.Add(splitData[0], splitData[1].Trim());
                    }
                }
                catch { }
            }
            //ha hiányoznak kulcsok a nyelvekél kicserélem az original-ra
            foreach (KeyValuePair<string, string> entry in DictClass.langDictOrig)
            {
                // After this loop langDictOther holds every original key, so the active dictionary
                // never lacks a text that the forms use.
                if (!DictClass.langDictOther.ContainsKey(entry.Key))
                {
                    DictClass.langDictOther.Add(entry.Key, entry.Value);
                }
            }
        }

        /// <summary>
        /// bármilyen string-et keres a fordítási dictionary-ben és visszatér azzal a szöveggel
        /// </summary>
        /// <param name="textKey"></param>
        public static string getTextFromDict(string textKey)
        {
            // Keys absent from langDictOrig return the fixed "Text missing". Otherwise the active
            // translation is preferred, and the original text is used when langDict lacks the key.
            string result = "";

            if (DictClass.langDictOrig.ContainsKey(textKey))
            {
                result = DictClass.langDictOrig[textKey];
            }
            else
            {
                return "Text missing";
            }

            try
            {
                if (DictClass.langDict.ContainsKey(textKey))
                {
                    result = DictClass.langDict[textKey];
                }
            }
            catch
            {
                // Reached when langDict has not been assigned yet, because ContainsKey on null
                // throws.
                result = DictClass.langDictOrig[textKey];
            }

            return result;
        }
    }
}
