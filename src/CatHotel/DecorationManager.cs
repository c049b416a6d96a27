namespace CatHotel
{
	/// <summary>
	/// The hotel's rooms.
	/// </summary>
	public class DecorationManager : MonoBehaviourSingleton<DecorationManager>
	{
		public Playroom Playroom;
		public Medicalroom Medicalroom;
	}
}
