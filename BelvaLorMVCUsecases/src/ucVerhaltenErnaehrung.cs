/*
 * Builds the eating-behaviour page: one header, then eight question rows added through the
 * QuestionnairePage helpers, each placed below the last in call order.
 */
namespace BelvaLor.MVC.Usecases
{
	/// <summary>
	/// The anamnese page on eating behaviour (AnamneseInfo Essenzwischendurch ... Leistungsdruck).
	/// </summary>
	public class ucVerhaltenErnaehrung : QuestionnairePage
	{
		public ucVerhaltenErnaehrung()
		{
			Name = "ucVerhaltenErnaehrung";
			addHeader("Essverhalten");
			addQuestion("Essen Sie zwischendurch?", "Ja");
			addQuestion("Naschen Sie?", "Ja");
			// Two check boxes share this row, placed left to right.
			addQuestion("Essen Sie zur Belohnung?", "süß", "salzig");
			addQuestion("Hören Sie auf zu essen, wenn Sie satt sind?", "Ja");
			addQuestion("Denken Sie beim Essen darüber nach, was Sie essen?", "Ja");
			addQuestion("Zählen Sie Kalorien?", "Ja");
			// The braces make this answer a text box named Mahlzeiten instead of a check box.
			addQuestion("Wie viele Mahlzeiten essen Sie pro Tag?", "{Mahlzeiten}");
			addQuestion("Stehen Sie unter Leistungsdruck?", "Ja");
		}
	}
}
