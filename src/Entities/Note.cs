/*
 * A timestamped note. The constructor stamps it with the local time of creation, and
 * NoteCollection uses that stamp as the note's key.
 */
using System;

namespace Zalbevia.Rave.Entities
{
    [Serializable]
    public class Note
    {
        public Note()
        {
            TimeStamp = DateTime.Now;
        }

        private DateTime _timeStamp;
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
