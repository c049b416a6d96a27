using System.Collections.Generic;

namespace CatHotel.GlobalQuests
{
	/// <summary>
	/// Keeps the progress of the global quests, per target type and target.
	/// </summary>
	public class GlobalQuestManager : MonoBehaviourSingleton<GlobalQuestManager>
	{
		readonly Dictionary<(GlobalQuestTargetType, int), int> progress = new Dictionary<(GlobalQuestTargetType, int), int>();

		public void ProcessValueChange( GlobalQuestTargetType type, int value, int target, string targetName )
		{
			progress[( type, target )] = GetProgress( type, target ) + value;
		}

		public int GetProgress( GlobalQuestTargetType type, int target )
		{
			int value;
			return progress.TryGetValue( ( type, target ), out value ) ? value : 0;
		}
	}
}
