namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary> 
	/// Interface for all Control classes to call when updating an object's status.
	/// </summary>
	public interface IProgressCallback
	{
		/// <summary> 
		/// Sets a new 0% state with no text.
		/// </summary>
		void Begin(int minimum, int maximum);

		/// <summary> 
		/// Sets a new 0% state with no text.
		/// </summary>
		void Begin();

		/// <summary> 
		/// Sets a new range.
		/// </summary>
		void SetRange(int minimum, int maximum);

		/// <summary> 
		/// Sets the vizualization string.
		/// </summary>
		/// <param name="text">The new viz string. If null, the current one is cleared.</param>
		void SetText(string text);

		/// <summary> 
		/// Sets the current progress to the specified percentage.
		/// </summary>
		/// <param name="val">The new progress [0,1]</param>
		void StepTo(int val);

		/// <summary> 
		/// Increments the current progress by the percentage specified.
		/// </summary>
		/// <param name="val">The new progress [0,1]</param>
		void Increment(int val);
		
		/// <summary>
		/// Gets a value indicating whether the user wants to abort.
		/// </summary>
		bool IsAborting { get; }
		
		/// <summary> 
		/// End any progression
		/// </summary>
		void End();
	}
}
