/*
 * Enumerates the leaderboard operations, upload and download, and the two score entries.
 */
using System.Xml.Serialization;

internal enum LBOperate
{
    Upload,
    Download,
}
internal enum LBEntries
{
    ClearScore,
    ClearTime,
}
