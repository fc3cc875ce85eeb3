/*
 * Saves the application's user settings to an XML file picked in a save dialog, and loads them
 * back through an open dialog that uses the same file filter. Export writes one child element per
 * setting under a single root, each value turned into text with ToString. Import walks every
 * element, parses the ones it knows and assigns accepted values to the shared settings object,
 * then persists them with Save. The version and export-date elements are written but never read
 * back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using addleds.Properties;

namespace addleds
{
    public static class ClassExportImport
    {
        // save in this file extension
        const string aldFileExtension = "*.ald";

        // root element
        const string RootElement = "AddLedsSettings";
        // various element
        const string appVersionText = "appVersion";
        const string exportDateText = "exportDate";
        const string enableHotCornersText = "enableHotCorners";
        const string enableModItemsTaskBarText = "enableModItemsTaskBar";
        const string enableModItemsHotCornerText = "enableModItemsHotCorner";
        const string compactModeText = "compactMode";
        const string onSoundText = "onSound";
        const string offSoundText = "offSound";
        const string hideDurationText = "hideDuration";
        const string autoThemeEnumIntText = "autoThemeEnumInt";
        const string currentLanguageText = "currentLanguage";
        const string viewTypeEnumIntText = "viewTypeEnumInt";

        /// <summary>
        /// This is the same settings instance the rest of the program reads, so each assignment in
        /// Import takes effect in memory at once, before Save persists it.
        /// </summary>
        static Settings savedSettings = Properties.Settings.Default;

        /// <summary>
        /// Only the part of the company name before its first dot is kept; a company name "A.B"
        /// with product "P" gives the filter label "A P".
        /// </summary>
        static readonly string fileDescription = Application.CompanyName.Split('.')[0] + ' ' + Application.ProductName;

        static public void Export()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = fileDescription + '|' + aldFileExtension;
            saveFileDialog.DefaultExt = aldFileExtension;

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // Indentation only adds whitespace nodes, which Import ignores because it reacts to
            // element nodes only.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(saveFileDialog.FileName, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(RootElement);
                writer.WriteElementString(appVersionText, Application.ProductVersion);
                // The date uses the current culture's format; nothing reads it back, so its format
                // never affects Import.
                writer.WriteElementString(exportDateText, DateTime.Now.ToString());
                // Booleans become "True" or "False", which Boolean.Parse accepts on import; the
                // enum-backed settings are written as their integer values.
                writer.WriteElementString(enableHotCornersText, savedSettings.enableHotCorners.ToString());
                writer.WriteElementString(enableModItemsTaskBarText, savedSettings.enableModItemsTaskBar.ToString());
                writer.WriteElementString(enableModItemsHotCornerText, savedSettings.enableModItemsHotCorner.ToString());
                writer.WriteElementString(compactModeText, savedSettings.compactMode.ToString());
                writer.WriteElementString(onSoundText, savedSettings.onSound.ToString());
                writer.WriteElementString(offSoundText, savedSettings.offSound.ToString());
                writer.WriteElementString(hideDurationText, savedSettings.hideDuration.ToString());
                writer.WriteElementString(autoThemeEnumIntText, savedSettings.autoThemeEnumInt.ToString());
                writer.WriteElementString(currentLanguageText, savedSettings.currentLanguage.ToString());
                writer.WriteElementString(viewTypeEnumIntText, savedSettings.viewTypeEnumInt.ToString());
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Returns false only when the dialog is cancelled; otherwise it saves and returns true,
        /// even if the file held no recognised element.
        /// </summary>
        static public bool Import()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = fileDescription + '|' + aldFileExtension;
            openFileDialog.DefaultExt = aldFileExtension;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return false;

            using (XmlReader reader = XmlReader.Create(openFileDialog.FileName))
            {
                // until end of file
                while (reader.Read())
                {
                    // The try wraps one node at a time, so a value that fails to parse skips only
                    // that element and reading continues; an exception from Read itself on
                    // malformed XML is outside it and leaves Import before Save runs.
                    try
                    {
                        // if start of an element other than the root
                        if (reader.NodeType == XmlNodeType.Element && reader.Name != RootElement)
                        {
                            string elementName = reader.Name;
                            // ReadString returns the element's text and moves the reader past it,
                            // so the next Read continues with the following node.
                            string elementValue = reader.ReadString();
                            switch (elementName)
                            {
                                case enableHotCornersText:
                                    savedSettings.enableHotCorners = Boolean.Parse(elementValue);
                                    break;
                                case enableModItemsTaskBarText:
                                    savedSettings.enableModItemsTaskBar = Boolean.Parse(elementValue);
                                    break;
                                case enableModItemsHotCornerText:
                                    savedSettings.enableModItemsHotCorner = Boolean.Parse(elementValue);
                                    break;
                                case compactModeText:
                                    savedSettings.compactMode = Boolean.Parse(elementValue);
                                    break;
                                case onSoundText:
                                    savedSettings.onSound = Boolean.Parse(elementValue);
                                    break;
                                case offSoundText:
                                    savedSettings.offSound = Boolean.Parse(elementValue);
                                    break;
                                case hideDurationText:
                                    int hideDuration = int.Parse(elementValue);
                                    // A duration outside the inclusive range between
                                    // FormSettings.displayDurationMinimum and
                                    // displayDurationMaximum is dropped silently and the current
                                    // value stays.
                                    if (hideDuration >= FormSettings.displayDurationMinimum && hideDuration <= FormSettings.displayDurationMaximum)
                                        savedSettings.hideDuration = hideDuration;
                                    break;
                                case autoThemeEnumIntText:
                                    int autoThemeEnumInt = int.Parse(elementValue);
                                    // Enum.IsDefined accepts only an integer that matches a
                                    // declared member, so an unknown number leaves the setting
                                    // unchanged; the same guard protects language and view type
                                    // below.
                                    if (Enum.IsDefined(typeof(AutoThemeEnum), autoThemeEnumInt))
                                        savedSettings.autoThemeEnumInt = autoThemeEnumInt;
                                    break;
                                case currentLanguageText:
                                    int currentLanguage = int.Parse(elementValue);
                                    if (Enum.IsDefined(typeof(LanguagesEnum), currentLanguage))
                                        savedSettings.currentLanguage = currentLanguage;
                                    break;
                                case viewTypeEnumIntText:
                                    int viewTypeEnumInt = int.Parse(elementValue);
                                    if (Enum.IsDefined(typeof(ViewTypeEnum), viewTypeEnumInt))
                                        savedSettings.viewTypeEnumInt = viewTypeEnumInt;
                                    break;
                                // Unrecognised names, including appVersion and exportDate, fall
                                // through here unused.
                                default:
                                    break;
                            }
                        }
                    }
                    catch { } // skip element
                }
            }
            // A single save after the loop keeps every value accepted from the file, even when
            // other elements were rejected.
            savedSettings.Save();
            return true;
        }
    }
}
