using Manager.Database.AutotestDef;
using Manager.Database.CommonSimpleNodesHelpers;
using Manager.Database.GUIDataHelper;
using Manager.Util;
using Manager.Database.Interfaces;
using Manager.Database.StructuresHelpers;
using Manager.Database.StructureDefinition;
using Manager.Database.RemoteAccessManager;
using InterLayer.Common.Methods;
using InterLayer.BaseClasses.SimpleTypes;
using ResourceDealer;
using InterLayer.Common.SharedStructures;
using Manager.Database.Rules;

namespace Manager.Database.StructureDefinition
{
	public enum FuseColumnName
	{
		DisconnectionTime = 0,
		RatedCurrent = 1,
		Value = 2
	}
}
