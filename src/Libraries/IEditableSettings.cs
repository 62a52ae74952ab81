/*
 * The contract SettingsForm relies on to clone, validate and begin and end an edit.
 */
namespace Got.Libraries
{
	public interface IEditableSettings
	{
	#region Methods

		IEditableSettings CloneEditableSettings();
		void Validate();
		void OnBeginEdit();
		void OnEndEdit();

	#endregion
	}
}
