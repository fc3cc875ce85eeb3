/*
 * Holds string tables for interface text: a fixed table mapping identifier keys to English display
 * text, and two tables that start empty. Keys are compact identifiers, and values are the readable
 * text, such as "RefreshColors" to "Refresh Colors".
 */
using System.Collections.Generic;
using System.Linq;

namespace addleds
{
    class DictClass
    {
        /// <summary>
        /// Both start empty; nothing in this class fills them.
        /// </summary>
        public static Dictionary<string, string> langDict = new Dictionary<string, string>();
        public static Dictionary<string, string> langDictOther = new Dictionary<string, string>();
        /// <summary>
        /// Keys cover language names and interface captions; a duplicate key would make the
        /// initializer throw ArgumentException when the type is first used.
        /// </summary>
        public static Dictionary<string, string> langDictOrig = new Dictionary<string, string>()
        {
            {"Arabic","Arabic"},{"BrazilianPortuguese","Brazilian Portuguese"},{"Bulgarian","Bulgarian"},{"Croatian","Croatian"},{"Czech","Czech"},{"Danish","Danish"},{"Dutch","Dutch"},{"English","English"},{"French","French"},{"German","German"},{"Greek","Greek"},{"Hebrew","Hebrew"},{"Hungarian","Hungarian"},{"Italian","Italian"},{"Japanese","Japanese"},{"Korean","Korean"},{"Persian","Persian"},{"Polish","Polish"},{"Romanian","Romanian"},{"Russian","Russian"},{"Serbian","Serbian"},{"SimplifiedChinese","Simplified Chinese"},{"Slovak","Slovak"},{"Slovenian","Slovenian"},{"Spanish","Spanish"},{"TraditionalChinese","Traditional Chinese"},{"Turkish","Turkish"},{"Ukrainian","Ukrainian"},{"CustomLanguage","Custom"},{"Theme","Theme"},{"Exit","Exit"},{"Default","Default"},{"Settings","Settings"},{"Languages","Languages"},{"Translate","Translate"},{"RefreshColors","Refresh Colors"},{"SystemTray","System Tray"},{"FullScreen","Full Screen"},{"EnableBoth","Enable Both"},{"DisableBoth","Disable Both"},{"Dark","Dark"},{"Light","Light"},{"Auto","Auto"},{"Cancel","Cancel"},{"OK","OK"},{"CopyInfoClipboard","Copy info to clipboard?"},{"ErrorText","Error"},{"Paste","Paste"},{"Delete","Delete"},{"About","About"},{"Close","Close"},{"Activate","Activate"},{"ActivatedText","Activated:"},{"Day","Day(s)"},{"Trial","Trial:"},{"GetKey","Get Key"},{"NotActivated","Not activated"},{"Developer","Developer:"},{"Name","Name"},{"Language","Language"},{"Translators","Translators"},{"Activation","Activation"},{"Info","Info"},{"Areyousure","Are you sure?"},{"OperatingMode","Operating Mode"},{"ModifierButtons","Modifier Buttons"},{"CompactMode","Compact"},{"DisplayDuration","Display Duration"},{"TaskBar","Taskbar"},{"Desktop","Desktop"},{"Classic","Classic"},{"Menu","Menu"},{"HotCorner","Hot Corner"},{"SavedSettings","Saved Settings"},{"ResetAll","Reset All"},{"Upgrade","Upgrade"},{"Open","Open"},{"ResetText","Reset all addLEDs settings to their default values and restart"},{"UpgradeText","Migrate settings from a previous addLEDs version and restart"},{"OpenText","Open the folder containing user.config"},{"Seconds","second(s)"},{"Others","Others"},{"Autostart","Autostart"},{"EnableHotCorners","Enable Hot Corners"},{"Export","Export"},{"Import","Import"},{"ImportSettings","Import settings and restart the software"},{"PlaySound","Play Sound when"},{"TurningOn","Turning On"},{"TurningOff","Turning Off"}
        };
    }
}
