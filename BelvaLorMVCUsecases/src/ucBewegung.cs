namespace BelvaLor.MVC.Usecases
{
	/// <summary>
	/// The anamnese page on exercise (AnamneseInfo Bewegung, Sportart, Sportfrueher).
	/// </summary>
	public class ucBewegung : QuestionnairePage
	{
		public ucBewegung()
		{
			Name = "ucBewegung";
			addHeader("Bewegung");
			addQuestion("Bewegen Sie sich regelmäßig?", "Ja");
			addQuestion("Welchen Sport treiben Sie?", "{Sportart}");
			addQuestion("Wie oft pro Woche?", "{Anzahl}");
			addQuestion("Haben Sie früher Sport getrieben?", "Ja");
			addQuestion("Welchen?", "{Sportfrueher}");
		}
	}
}
