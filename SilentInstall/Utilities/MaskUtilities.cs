using System.Text;

namespace SilentInstall.Utilities
{
    public static class MaskUtilities
    {
        /// <summary>
        /// Puts the typed characters of text into the % slots of mask, with the mask's literal
        /// characters between them, and moves pos so the caret stays after the same typed character.
        /// </summary>
        public static string GetFormattedText(string mask, string text, ref int pos)
        {
            StringBuilder typed = new StringBuilder();
            int typedBeforeCaret = 0;
            for (int i = 0; i < (text ?? string.Empty).Length; i++)
            {
                if (mask.IndexOf(text[i]) < 0 || text[i] == '%')
                {
                    typed.Append(text[i]);
                    if (i < pos)
                    {
                        typedBeforeCaret++;
                    }
                }
            }

            StringBuilder result = new StringBuilder();
            int used = 0;
            int newPos = 0;
            foreach (char slot in mask)
            {
                if (used == typed.Length)
                {
                    break;
                }
                result.Append(slot == '%' ? typed[used++] : slot);
                if (slot == '%' && used == typedBeforeCaret)
                {
                    newPos = result.Length;
                }
            }

            pos = typedBeforeCaret > used ? result.Length : newPos;
            return result.ToString();
        }
    }
}
