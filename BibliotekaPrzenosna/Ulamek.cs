/*
 * Holds a fraction of two ints as a mutable struct whose denominator setter rejects zero. Each
 * operator builds a new fraction from cross products, which goes through that zero check, then
 * calls Uprość so the result comes back reduced with any minus sign on the numerator. Comparison
 * uses the double values.
 */
using System;

namespace Alvavik.Renrifen.Bratelor.BibliotekaPrzenosna
{
	public struct Ułamek : IComparable<Ułamek>
	{
		private int mianownik;

		public int Licznik { get; set; }

		public int Mianownik
		{
			get
			{
				return mianownik;
			}
			set
			{
				if (value == 0)
					throw new DivideByZeroException("Mianownik nie może być równy zeru");
				mianownik = value;
			}
		}

		public override string ToString()
		{
			return Licznik + "/" + Mianownik;
		}

		public void UstalWartość(int licznik, int mianownik)
		{
			Licznik = licznik;
			Mianownik = mianownik;
		}

		/// <summary>
		/// Chaining to this() assigns every field first, which a struct constructor must do before
		/// it calls the property setters.
		/// </summary>
		public Ułamek(int licznik, int mianownik = 1)
			: this()
		{
			UstalWartość(licznik, mianownik);
		}

		public void Uprość()
		{
			// Tries each divisor from the smaller absolute value down to 2; for 12/18 the first
			// hit is 6, giving 2/3. A zero numerator starts the loop at 0, so 0/6 stays 0/6.
			for (int dzielnik = Math.Min(Math.Abs(Licznik), Math.Abs(Mianownik)); dzielnik > 1; dzielnik--)
				if (Licznik % dzielnik == 0 && Mianownik % dzielnik == 0)
				{
					Licznik /= dzielnik;
					Mianownik /= dzielnik;
				}

			// Moves the sign to the numerator: 3/-4 becomes -3/4 and -3/-4 becomes 3/4.
			if (Math.Sign(Licznik) * Math.Sign(Mianownik) < 0)
			{
				Licznik = -Math.Abs(Licznik);
				Mianownik = Math.Abs(Mianownik);
			}
			else
			{
				Licznik = Math.Abs(Licznik);
				Mianownik = Math.Abs(Mianownik);
			}
		}

		public static Ułamek operator +(Ułamek u1, Ułamek u2)
		{
			var u = new Ułamek(
				u1.Licznik * u2.Mianownik + u2.Licznik * u1.Mianownik,
				u1.Mianownik * u2.Mianownik
			);
			u.Uprość();
			return u;
		}

		public static Ułamek operator -(Ułamek u1, Ułamek u2)
		{
			var u = new Ułamek(
				u1.Licznik * u2.Mianownik - u2.Licznik * u1.Mianownik,
				u1.Mianownik * u2.Mianownik
			);
			u.Uprość();
			return u;
		}

		public static Ułamek operator -(Ułamek u)
		{
			var wynik = new Ułamek(-u.Licznik, u.Mianownik);
			wynik.Uprość();
			return wynik;
		}

		public static Ułamek operator *(Ułamek u1, Ułamek u2)
		{
			var wynik = new Ułamek(u1.Licznik * u2.Licznik, u1.Mianownik * u2.Mianownik);
			wynik.Uprość();
			return wynik;
		}

		public static Ułamek operator /(Ułamek u1, Ułamek u2)
		{
			// Dividing by a zero fraction puts zero in the denominator, so the constructor throws
			// DivideByZeroException.
			var wynik = new Ułamek(u1.Licznik * u2.Mianownik, u1.Mianownik * u2.Licznik);
			wynik.Uprość();
			return wynik;
		}

		public Ułamek Odwrotność()
		{
			return new Ułamek(Mianownik, Licznik);
		}

		public double ToDouble()
		{
			return 1.0 * Licznik / Mianownik;
		}

		public static explicit operator double(Ułamek u)
		{
			return u.ToDouble();
		}

		public static implicit operator Ułamek(int licznik)
		{
			return new Ułamek(licznik);
		}

		public static readonly Ułamek
			Zero = new Ułamek(0, 1),
			Połowa = new Ułamek(1, 2),
			Jeden = new Ułamek(1, 1);

		public int CompareTo(Ułamek other)
		{
			// The difference is scaled to -1, 0 or 1; 1/2 against 1/3 gives 0.1667/0.1667 = 1.
			var signum = ToDouble() - other.ToDouble();
			if (signum != 0) signum /= Math.Abs(signum);
			return (int)signum;
		}
	}
}
