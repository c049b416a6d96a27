namespace elbeRo.UI.Menu
{
	/// <summary>
	/// A menu of which the UI holds one.
	/// </summary>
	public class UIMenuSingleton<T> : Menu where T : UIMenuSingleton<T>
	{
		public static T Instance { get; private set; }

		protected virtual void Awake()
		{
			Instance = (T)this;
		}
	}
}
