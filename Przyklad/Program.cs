/*
 * Parses each command-line argument as a fraction and prints its simplified form, reciprocal,
 * negation and double value. It then combines the first two with the four arithmetic operators and
 * prints all parsed values sorted. A DivideByZeroException exits with code 1, and other exceptions
 * are not caught here.
 */
using System;
using Alvavik.Renrifen.Bratelor.BibliotekaPrzenosna;

namespace Przyklad
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			try
			{
				var ułamki = new Ułamek[args.Length];
				for (int i = 0; i < args.Length; i++)
				{
					ułamki[i] = Wczytaj(args[i]);
					var uproszczony = ułamki[i];
					uproszczony.Uprość();
					Console.WriteLine(ułamki[i] + ": uproszczony " + uproszczony + ", odwrotność " + uproszczony.Odwrotność()
						+ ", przeciwny " + -uproszczony + ", wartość " + (double)uproszczony);
				}

				// Only the first two arguments are used for the binary operations, and the
				// operations are skipped when fewer than two were given.
				if (ułamki.Length >= 2)
				{
					Ułamek u1 = ułamki[0], u2 = ułamki[1];
					Console.WriteLine(u1 + " + " + u2 + " = " + (u1 + u2));
					Console.WriteLine(u1 + " - " + u2 + " = " + (u1 - u2));
					Console.WriteLine(u1 + " * " + u2 + " = " + u1 * u2);
					Console.WriteLine(u1 + " / " + u2 + " = " + u1 / u2);
				}

				Array.Sort(ułamki);
				Console.WriteLine("Posortowane: " + string.Join(", ", ułamki));
				return 0;
			}
			catch (DivideByZeroException wyjątek)
			{
				Console.Error.WriteLine(wyjątek.Message);
				return 1;
			}
		}

		/// <summary>
		/// Text without '/' is parsed as an int and converted to Ułamek. Otherwise the parts before
		/// and after the first '/' become the constructor's two arguments, so "3/4" gives new
		/// Ułamek(3, 4).
		/// </summary>
		private static Ułamek Wczytaj(string tekst)
		{
			var części = tekst.Split('/');
			if (części.Length == 1)
				return int.Parse(części[0]);
			return new Ułamek(int.Parse(części[0]), int.Parse(części[1]));
		}
	}
}
