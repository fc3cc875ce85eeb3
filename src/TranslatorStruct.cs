/*
 * Describes one translator: name, info, link, language and flag image.
 */
using System.Drawing;

namespace addleds
{
    public struct TranslatorStruct
    {
        public string Name;
        public string Info;
        public string Url;
        public string Language;
        public Image Flag;
    }
}
