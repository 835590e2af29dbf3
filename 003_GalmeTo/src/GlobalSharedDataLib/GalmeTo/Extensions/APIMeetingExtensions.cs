/*
 * Extension methods that read and write the title and subject of meetings, agendas and votes for a
 * given language. Each getter takes the first translation entry whose language matches the
 * argument, ignoring case under the current culture, and falls back to the object's own value.
 * Each setter writes into that entry or, when no entry matches, into the object itself.
 * Abbreviation cuts a comma-separated language string down to its first part.
 */
using System.Linq;
using GalmeTo;

namespace GlobalSharedDataLib.GalmeTo.Extensions
{
    public static class APIMeetingExtensions
    {
        /// <summary>
        /// Returns the text before the first comma, so "en,English" gives "en". A string without a
        /// comma comes back whole, an empty string gives an empty string, and a null language
        /// throws NullReferenceException.
        /// </summary>
        public static string Abbreviation(this string language)
        {
            return language.Split(',').First();
        }

        /// <summary>
        /// The lookup yields null when the translation list is null or has no match. The ?? also
        /// falls back when the matching entry's Title is null, so an untranslated title returns the
        /// meeting's own Title. A null language matches no entry, while an entry whose language is
        /// null makes the lambda throw.
        /// </summary>
        public static string GetTitle(this APImeeting meeting, string language)
        {
            var multilingualMeeting = meeting.multiLingualMeetings?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase));
            return multilingualMeeting?.Title ?? meeting.Title;
        }

        /// <summary>
        /// A missing translation is not created. The new title overwrites the meeting's base Title
        /// instead, and every language without its own entry then reads that value.
        /// </summary>
        public static void SetTitle(this APImeeting meeting, string newTitle, string language)
        {
            var meetingToSet = meeting.multiLingualMeetings?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase)) ?? meeting;

            meetingToSet.Title = newTitle;
        }

        /// <summary>
        /// Uses the same lookup and null fallback as GetTitle, applied to Subject.
        /// </summary>
        public static string GetSubject(this APImeeting meeting, string language)
        {
            var multilangMeeting = meeting.multiLingualMeetings?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase));
            return multilangMeeting?.Subject ?? meeting.Subject;
        }

        public static void SetSubject(this APImeeting meeting, string newSubject, string language)
        {
            var meetingToSet = meeting.multiLingualMeetings?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase)) ?? meeting;

            meetingToSet.Subject = newSubject;
        }


        /// <summary>
        /// The agenda overloads repeat the meeting logic over multiLingualAgendas. The matching
        /// rule is copied into all twelve lookups in this class, so changing it means changing
        /// every copy.
        /// </summary>
        public static string GetTitle(this APIAgenda agenda, string language)
        {
            var multilingualAgenda = agenda.multiLingualAgendas?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase));
            return multilingualAgenda?.Title ?? agenda.Title;
        }

        public static void SetTitle(this APIAgenda agenda, string newTitle, string language)
        {
            var agendaToSet = agenda.multiLingualAgendas?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase)) ?? agenda;

            agendaToSet.Title = newTitle;
        }

        public static string GetSubject(this APIAgenda agenda, string language)
        {
            var multilangAgenda = agenda.multiLingualAgendas?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase));
            return multilangAgenda?.Subject ?? agenda.Subject;
        }

        public static void SetSubject(this APIAgenda agenda, string newSubject, string language)
        {
            var agendaToSet = agenda.multiLingualAgendas?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase)) ?? agenda;

            agendaToSet.Subject = newSubject;
        }


        /// <summary>
        /// The vote overloads use the same rules, searching MultiLingualVotes.
        /// </summary>
        public static string GetTitle(this APIVote vote, string language)
        {
            var multilingualVote = vote.MultiLingualVotes?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase));
            return multilingualVote?.Title ?? vote.Title;
        }

        public static void SetTitle(this APIVote vote, string newTitle, string language)
        {
            var voteToSet = vote.MultiLingualVotes?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase)) ?? vote;

            voteToSet.Title = newTitle;
        }

        public static string GetSubject(this APIVote vote, string language)
        {
            var multilangVote = vote.MultiLingualVotes?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase));
            return multilangVote?.Subject ?? vote.Subject;
        }

        public static void SetSubject(this APIVote vote, string newSubject, string language)
        {
            var voteToSet = vote.MultiLingualVotes?.Find(a => a.language.Equals(language, System.StringComparison.CurrentCultureIgnoreCase)) ?? vote;

            voteToSet.Subject = newSubject;
        }
    }
}
