using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using Manager.Database.AutotestDef;
using Manager.Database.GUIDataHelper;
using Manager.Util;
using Manager.Database.Interfaces;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.Statuses;
using ResourceDealer;
using Manager.Database.Rules;

namespace Manager.Database.Autotests
{
		/// <summary>
	/// For UBasic Commands
	/// </summary>
	public enum CommandType
	{
		[DescriptionAttribute("command")]
		command = 0,
		[DescriptionAttribute("control")]
		control = 1,
		[DescriptionAttribute("measurement")]
		measurement = 2,

	}
		public enum LinkNodeType
	{
		Folder = 0,
		Autotest = 1
	}
			public enum CommandParameterType
	{
		StoredValueInSeconds = 0, // wait for X minutes/seconds, then store X to autotest result -- MeasurementDuration
		ScreenText = 1, // message to screen
		CheckBox = 2, // for boolean results
		MultiSelectCheckBox = 3,
		OperationAfterTestMode = 4, // manual/automatic
		State = 5, // on/off
		Search = 6, // search for instrumen settings
		Loop = 7, // repeat setting, number of times and iterator - for loop blocks
		PauseTypeDropDown = 8, // for Pause Step - type of wait
		Integer = 9, // just a simplest int without extra actions
		RepeatSetting = 10, // enum type for loop control with iterator and control types: decrement/increment/manual
		DropDownWithEnum = 11, // for Pause Step - predifined list
		MultiSelectCheckBoxWithTranslation = 12, // when out values do not equslt to In ones
		String = 13,
		CommunicationSettings = 14, //  for RS232 and other if necessary
		StructureObjectType = 15,
		List = 16, // choice from the options
		IntegerPosRange = 17, // integer within IntegerValueRange
		Bool = 18,
		TimeSpan = 19,
		CheckEnum = 20, // one choice of an enum
		CheckEnumComposite = 21, // several choices of an enum
		DataSource_EnumOperationAfterTestMode = 22,
		ATRecalcParameterState = 23,
		Image = 24,
		PauseType = 25,
		MeasurementIndex = 26,
		RepeatMode = 27,
		SettingName = 28,
		CommSettingType = 29,
		Workplace = 30
	}

	


	public enum AutotestParameterStateMode
	{
		[DescriptionAttribute("On")]
		[HumanReadable("On")]
		on = 0,
		[DescriptionAttribute("Off")]
		[HumanReadable("Off")]
		off = 1
	}

	public enum FlowSettings
	{
		[HumanReadable("Proceed")]
		Proceed = 0,
		[HumanReadable("End_Status")]
		End_Status = 1,
		[HumanReadable("Alarm")]
		Alarm = 2
	}

	public enum PauseType
	{
		[HumanReadable("ShowPicture")]
		ShowPicture = 0,
		[HumanReadable("ShowTextAndOrWarning")]
		ShowTextAndOrWarning = 1,
		[HumanReadable("Spinning")]
		Spinning = 2,
		[HumanReadable("PromptingQuestion")]
		PromptingQuestion = 3
	}

	public enum CommSettings
	{
		[HumanReadable("RS232PC")]
		RS232PC = 0,
		[HumanReadable("USB")]
		USB = 1
	}
	
	public enum OperationAfterTestMode
	{
		[DescriptionAttribute("auto")]
		[HumanReadable("Auto")]
		auto,

		[DescriptionAttribute("manual")]
		[HumanReadable("Manual")]
		manual,

		[HumanReadable("None")]
		None,

		[HumanReadable("Open log file")]
		OpenLogFile,

		[HumanReadable("Copy history")]
		CopyHistory
	

	}
	public enum RepeatSetting
	{
		[HumanReadable("Repeat")]
		rep,
		[HumanReadable("Increment")]
		inc
	}
	
	public interface IATCommand : INotifyPropertyChanged
	{
		int Index { get; set; }
		int Id { get; set; }
		string UBasicCode { get; set; }

		string Name { get; set; }
		string Caption { get; set; }
		string Description { get; set; }
		bool VisibleInDefinitions { get; set; }

		bool AllowDrag { get; set; }
		IATStep ParentStep { get; set; }
		CommandParameters Parameters { get; set; }

		IEnumerable<Object> GetDetails();

		XElement ToXML(int index);
		List<Int32> Regions { get; set; }
	
		IATCommand DeepCopy();
	}
		public interface IATStep :INotifyPropertyChanged
	{
		int Index { get; set; }
		int Count { get; set; }
		ATCommands Commands { get; set; }
		bool IsEmpty { get; }
		string Name { get; set; }
		bool AllowDrag { get; set; }
		IAutotestTreeListItem IAutotestItem
		{
			get;
		}
		XElement ToXML(int i);
		string ToUBasicCode(int stepIndex);
		IATStep DeepCopy();
	}
}
