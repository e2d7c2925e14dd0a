namespace ObleLin.Controls
{
	/// <summary>
	/// Expose common action among controls
	/// </summary>
	interface IControlBase
	{
		/// <summary>
		/// Called by each implementing control to set up its state.
		/// </summary>
		void Init();
	}
}
