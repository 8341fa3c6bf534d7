/*
 * Tests the installer's serial number screen and the mask helper it uses. Screen4 must refuse an
 * empty serial and message, and also a serial that is one character short. A full serial hides
 * Screen4 and opens a Screen5 that carries the serial, the message and the constructor's language
 * and preference. The mask test shows the caret staying after the character just typed when a dash
 * is inserted before it.
 */
using System.Linq;
using System.Windows.Forms;
using SilentInstall;
using SilentInstall.Utilities;
using Xunit;

namespace ActMailmerge.Tests
{
    public class SilentInstallTests
    {
        /// <summary>
        /// The control is looked up among the form's direct children by name. The cast throws if
        /// the control is of another type.
        /// </summary>
        private static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls[name];
        }

        [Fact]
        public void Screen4ChecksTheSerialAndMessageAndHandsThemOn()
        {
            // "en" and true come back on the next screen as strLang and pref.
            var screen = new Screen4(string.Empty, "en", string.Empty, string.Empty, true);
            screen.Show();
            var serial = Control<TextBox>(screen, "txtSerialNumber");
            var message = Control<TextBox>(screen, "txtSerialMsg");
            var next = Control<Button>(screen, "btnNext");

            next.PerformClick();
            Assert.Equal(Constants.ErrSerialNumber, Control<Label>(screen, "lblErrSerial").Text);
            Assert.Equal(Constants.EmptyMsgbox, Control<Label>(screen, "lblErrMsg").Text);

            // The mask inserts a dash after each group of five. With 19 characters the serial is
            // still one short, so Next keeps the screen open.
            serial.Text = "ABCDE12345abcde1234";
            Assert.Equal("ABCDE-12345-abcde-1234", serial.Text);
            message.Text = "hello";
            next.PerformClick();
            Assert.True(screen.Visible);
            Assert.Empty(Application.OpenForms.OfType<Screen5>());

            // The twentieth character completes the last group, and Next then moves on.
            serial.Text = serial.Text + "5";
            Assert.Equal("ABCDE-12345-abcde-12345", serial.Text);
            next.PerformClick();
            Assert.False(screen.Visible);
            var nextScreen = Application.OpenForms.OfType<Screen5>().Single();
            Assert.Equal("ABCDE-12345-abcde-12345", nextScreen.strSerialNumber);
            Assert.Equal("hello", nextScreen.strSerialMsg);
            Assert.Equal("en", nextScreen.strLang);
            Assert.True(nextScreen.pref);
            nextScreen.Hide();
        }

        [Fact]
        public void MaskKeepsTheCaretAfterTheSameTypedCharacter()
        {
            int pos = 6;
            // F was typed at position 6, just after ABCDE. The mask puts a dash before it, so the
            // text becomes ABCDE-F1234-5 and the caret moves to 7, still right after F.
            Assert.Equal("ABCDE-F1234-5", MaskUtilities.GetFormattedText("%%%%%-%%%%%-%%%%%-%%%%%", "ABCDEF-12345", ref pos));
            Assert.Equal(7, pos);
        }
    }
}
