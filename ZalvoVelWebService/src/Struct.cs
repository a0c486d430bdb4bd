/*
 * Defines the job Status values and the two split-mode enums used by SetJobPresplitOption; every
 * numeric value is set explicitly, so reordering members keeps them unchanged.
 */
namespace ZalvoVelWebService
{
    public enum Status
    {
        notFound = 0,
        created = 1,
        uploading = 2,
        uploaded = 3,
        started = 4,
        processing = 5,
        finished = 6,
        restarting = 7,
        downloading = 8,
        downloaded = 9
    }

    public enum splitMode
    {
        none = 0,
        active = 1,
        pages = 2,
        changed = 3
    }

    public enum activeSplitMode
    {
        none = 0,
        area = 1,
        conditions = 2
    }
}
