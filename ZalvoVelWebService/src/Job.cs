/*
 * Holds a job's integer id, which is readable only through GetId, and its current action; the
 * constructor sets both and nothing changes them.
 */
using System;

namespace ZalvoVelWebService
{
    internal class Job
    {
        int id;
        internal int GetId() { return id; }

        internal enum Action { idle, uploading, processing, downloading };
        Action action;

        internal Job(int id, Action action)
        {
            this.id = id;
            this.action = action;
        }


    }
}
