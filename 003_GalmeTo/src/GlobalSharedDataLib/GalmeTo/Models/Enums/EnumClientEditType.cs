/*
 * Identifies which field or action a client edit targets, grouped into numeric ranges: 0–19 for
 * general editing, 100–108 for delegate fields, 200–204 for speech time and text, and 1000 upward
 * for import and export. Values are explicit, so reordering members keeps the stored numbers
 * unchanged. A new member needs an unused number within its range.
 */
using System;
using System.Reflection;

namespace GlobalSharedDataLib.GalmeTo.Models.Enums
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public enum EnumClientEditType
    {
        // System Editing
        None = 0,
        VoteTitle = 1,
        VoteDescription = 2,
        MeetingTitle = 3,
        MeetingDescription = 4,
        AgendaTitle = 5,
        AgendaDescription = 6,
        RecordingScrollText = 7,
        VoteIDorNumber = 8,
        AgendaIDorNumber = 9,
        MeetingIDorNumber = 10,
        CustomerOption1 = 11,
        TypedInPassword = 12,
        CamManualName = 13,
        CamManualTitle = 14,
        CamManualGroupName = 15,
        CamManualSpeechTime = 16,
        LabelStreamingAddress = 17,
        LabelStreamingSecret = 18,
        CamSeatsListEditSelected = 19,

        // Delegated Chair
        SelDelegateFirstName = 100,
        SelDelegateMiddleName = 101,
        SelDelegateLastName = 102,
        SelDelegateTitle = 103,
        SelDelegateGroup = 104,
        SelDelegateCountry = 105,
        SelDelegateGroupPhoto = 106,
        SelDelegatePhoto = 107,
        SelDelegateEmail = 108,

        //SeetTime Setting
        GroupSpeechEndTime = 200,
        Scroll = 201,
        GenerixText = 202,
        GenerixTextApi = 203,
        DelegateSeatPreset = 204,

        //Import Export
        ImportExcelFile = 1000,
        ImportApiFile = 1001,
        ImportExcelFileSpeechtime = 1002,
        /// <summary>
        /// ExportExcelFile sits at 1020, which leaves 1003–1019 free between the imports and the
        /// export.
        /// </summary>
        ExportExcelFile = 1020
    }
}
