/*
 * Three small serializable records. The first holds a seat's device and microphone state, the
 * second refers to a hall presentation template by id, name and guid, and the third holds a
 * control button's tag, group, label and three state enums. ControlButtonStatus has constructor
 * overloads that each set a different subset of those states; any state a constructor does not set
 * keeps the enum's zero value.
 */
using NameSpaceMeetingPresenter;
using System;
using System.Reflection;

namespace GalmeTo
{
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ConfSpeakerStatus
    {
        public Guid SeatId { get; set; } = Guid.Empty;
        public string DeviceId { get; set; } = "";

        /// <summary>
        /// Parameterless constructor for serializers; SeatId stays Guid.Empty, DeviceId stays empty
        /// and MicState holds the enum's zero value.
        /// </summary>
        public ConfSpeakerStatus()
        {

        }
        public ConfSpeakerStatus(Guid SeatId, String DeviceId, EnumApiMicState MicState)
        {
            this.SeatId = SeatId;
            this.DeviceId = DeviceId;
            this.MicState = MicState;
        }
        public EnumApiMicState MicState { get; set; }

    }
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class HallPresentationValues
    {
        public long TemplateID = 0;
        public string TemplateName = "";
        public string Name = "";
        public Guid guid = Guid.Empty;
    }
    [Serializable]
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    public class ControlButtonStatus
    {
        public string btnTag { get; set; } = "";
        public string labelName { get; set; } = "";
        public string btnGroupName { get; set; } = "";
        public ControlButtonStatus()
        {

        }
        
        /// <summary>
        /// The two three-argument overloads are chosen by the type of the last argument. A
        /// pressed-state value sets only buttonPressedState, and an active-state value sets only
        /// buttonActiveState; labelName stays empty in both.
        /// </summary>
        public ControlButtonStatus(string TagName, string Group, EnumControlButtonPressedState pressedState)
        {
            btnTag = TagName;
            buttonPressedState = pressedState;
            btnGroupName = Group;
        }
        public ControlButtonStatus(string TagName, string Group, EnumControlButtonActiveState activeState)
        {
            btnTag = TagName;
            buttonActiveState = activeState;
            btnGroupName = Group;
        }
        /// <summary>
        /// The enabled state is optional and defaults to Enabled, so a call with a tag, group,
        /// label and pressed state sets buttonEnabledState to Enabled while buttonActiveState keeps
        /// its zero value.
        /// </summary>
        public ControlButtonStatus(string TagName, string Group, string label, EnumControlButtonPressedState pressedState, EnumControlButtonEnabledState enabledState = EnumControlButtonEnabledState.Enabled)
        {
            btnTag = TagName;
            buttonPressedState = pressedState;
            labelName = label;
            btnGroupName = Group;
            buttonEnabledState = enabledState;
        }
        /// <summary>
        /// Takes no enabled-state argument, so unlike the overload above it leaves
        /// buttonEnabledState at the enum's zero value.
        /// </summary>
        public ControlButtonStatus(string TagName, string Group, string label, EnumControlButtonActiveState activeState)
        {
            btnTag = TagName;
            buttonActiveState = activeState;
            labelName = label;
            btnGroupName = Group;
        }
        /// <summary>
        /// The only overload that sets all three states.
        /// </summary>
        public ControlButtonStatus(string TagName, string Group, string label, EnumControlButtonPressedState pressedState, EnumControlButtonActiveState activeState, EnumControlButtonEnabledState enabledState)
        {
            btnTag = TagName;
            buttonActiveState = activeState;
            buttonPressedState = pressedState;
            labelName = label;
            btnGroupName = Group;
            buttonEnabledState = enabledState;
        }
        public ControlButtonStatus(string TagName, string Group, string label, EnumControlButtonActiveState activeState,EnumControlButtonEnabledState enabledState)
        {
            btnTag = TagName;
            buttonActiveState = activeState;
            labelName = label;
            btnGroupName = Group;
            buttonEnabledState = enabledState;
        }

        public EnumControlButtonPressedState buttonPressedState { get; set; }


        public EnumControlButtonActiveState buttonActiveState { get; set; }

        public EnumControlButtonEnabledState buttonEnabledState { get; set; }
    }
}
