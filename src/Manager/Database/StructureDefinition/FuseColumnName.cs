/*
 * The explicit numbers keep each column's integer value fixed even if the members are reordered.
 */
using Manager.Database.AutotestDef;
using Manager.Database.GUIDataHelper;
using Manager.Util;
using Manager.Database.Interfaces;
using Manager.Database.StructureDefinition;
using ResourceDealer;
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
