/*
 * English captions for the wizard buttons, which the screen designers assign, plus two prompt
 * messages.
 */
namespace SilentInstall
{
    public static class Constants
    {
        public const string btnCancel = "Cancel";
        public const string btnNext = "Next >";
        public const string btnBack = "< Back";
        public const string ErrSerialNumber = "Please enter a valid serial number.";
        public const string EmptyMsgbox = "Please enter the message.";
    }
}
