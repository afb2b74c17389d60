/*
 * Holds the fixed settings for one chat source: an id, a display name, the process names that
 * identify it, and several numeric values.
 */
namespace TodoTool
{
    sealed class OfficeSourceProfile
    {
        public readonly string Id;
        public readonly string DisplayName;
        /// <summary>
        /// Program compares these with an incoming process name, ignoring case, and takes the first
        /// profile that matches.
        /// </summary>
        public readonly string[] ProcessNames;
        public readonly double ChatLeft;
        public readonly double ChatTop;
        public readonly double ChatBottom;
        public readonly double OwnMessageLeft;
        public readonly double MinConfidence;

        public OfficeSourceProfile(string id, string displayName, string[] processNames, double chatLeft, double chatTop, double chatBottom, double ownMessageLeft, double minConfidence)
        {
            Id = id;
            DisplayName = displayName;
            ProcessNames = processNames;
            ChatLeft = chatLeft;
            ChatTop = chatTop;
            ChatBottom = chatBottom;
            OwnMessageLeft = ownMessageLeft;
            MinConfidence = minConfidence;
        }
    }
}
