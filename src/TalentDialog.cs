/// <summary>
/// Dialog type with no members of its own, using only what it inherits from Dialog.
/// </summary>
public class TalentDialog : Dialog {
}
