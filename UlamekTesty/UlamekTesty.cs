/*
 * Unit tests for the Ułamek fraction type from the referenced library. They cover construction,
 * properties, implicit conversion from int, the arithmetic operators, simplification, reciprocal
 * and negation, ordering through Array.Sort, ToString and the double conversion. Fixed-value tests
 * check exact results. Randomized tests draw operands from one shared Random through two helpers
 * and compare results against double arithmetic. The only state the tests share is that Random.
 */
using System;
using Alvavik.Renrifen.Bratelor.BibliotekaPrzenosna;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace UlamekTesty
{
    [TestClass]
    public class UlamekTesty
    {
        /// <summary>
        /// This Random is unseeded, so the randomized tests draw different values on each run and a
        /// failure may not repeat.
        /// </summary>
        private Random r = new Random();

        [TestMethod]
        public void TestowanieKonstruktoraIWlasnosci()
        {
            int licznik = 1, mianownik = 2;

            Ułamek ułamek = new Ułamek(licznik, mianownik);

            Assert.AreEqual(licznik , ułamek.Licznik);
            Assert.AreEqual(mianownik, ułamek.Mianownik);
        }

        [TestMethod]
        public void TestSamegoKonstruktora()
        {
            int licznik = 1, mianownik = 2;

            Ułamek ułamek = new Ułamek(licznik, mianownik);
            // PrivateObject reads the private field "mianownik" by reflection, so this test fails
            // if that field is renamed, even when the public property still works.
            PrivateObject poUłamek = new PrivateObject(ułamek);

            int mianownikWPrywatnym = (int)poUłamek.GetField("mianownik");

            Assert.AreEqual(mianownik, mianownikWPrywatnym);
        }

        [TestMethod]
        [ExpectedException(typeof(DivideByZeroException))]
        public void TestKonstruktoraWyjatek()
        {
            // A zero denominator must make the constructor throw. The ExpectedException attribute
            // passes the test only if DivideByZeroException escapes.
            Ułamek ułamek = new Ułamek(1, 0);

        }

        [TestMethod]
        public void TestPolowa()
        {
            var ulamek = Ułamek.Połowa;

            Assert.AreEqual(1, ulamek.Licznik);
            Assert.AreEqual(2, ulamek.Mianownik);
        }

        [TestMethod]
        public void TestOperatorow()
        {
            var ulamek = Ułamek.Połowa;
            var ulamek2 = new Ułamek(1, 4);

            // The first group compares double values. The second group relies on Ułamek's own
            // equality, so, for example, 1/2 ÷ 1/4 must equal new Ułamek(2, 1).
            Assert.AreEqual(new Ułamek(3, 4).ToDouble(), (ulamek + ulamek2).ToDouble(), "Niepowodzenie przy dodawaniu");
            Assert.AreEqual(new Ułamek(1, 4).ToDouble(), (ulamek - ulamek2).ToDouble(), "Niepowodzenie przy odejmowaniu");
            Assert.AreEqual(new Ułamek(1, 8).ToDouble(), (ulamek * ulamek2).ToDouble(), "Niepowodzenie przy mnożeniu");
            Assert.AreEqual(new Ułamek(2, 1).ToDouble(), (ulamek / ulamek2).ToDouble(), "Niepowodzenie przy dzieleniu");

            Assert.AreEqual(new Ułamek(3, 4), ulamek + ulamek2, "Niepowodzenie przy dodawaniu");
            Assert.AreEqual(new Ułamek(1, 4), ulamek - ulamek2, "Niepowodzenie przy odejmowaniu");
            Assert.AreEqual(new Ułamek(1, 8), ulamek * ulamek2, "Niepowodzenie przy mnożeniu");
            Assert.AreEqual(new Ułamek(2, 1), ulamek / ulamek2, "Niepowodzenie przy dzieleniu");
        }

        [TestMethod]
        public void TestMetodyUprosc()
        {
            // These four inputs cover every sign combination. Both -6/8 and 6/-8 are expected to
            // become -3/4, and -6/-8 to become 3/4, so Uprość must leave any minus sign on the
            // numerator.
            Ułamek ulamek1 = new Ułamek(6 , 8);
            Ułamek ulamek2 = new Ułamek(-6, 8);
            Ułamek ulamek3 = new Ułamek(6, -8);
            Ułamek ulamek4 = new Ułamek(-6, -8);

            ulamek1.Uprość();
            ulamek2.Uprość();
            ulamek3.Uprość();
            ulamek4.Uprość();

            Ułamek uproszczony1 = new Ułamek(3, 4);
            Ułamek uproszczony2 = new Ułamek(-3, 4);

            Assert.AreEqual(uproszczony1, ulamek1);
            Assert.AreEqual(uproszczony1, ulamek4);
            Assert.AreEqual(uproszczony2, ulamek2);
            Assert.AreEqual(uproszczony2, ulamek3);

        }

        [TestMethod]
        public void TestSortowania()
        {
            Ułamek[] tablica = new Ułamek[100];
            for (int i =0;i < tablica.Length;i++)
            {
                tablica[i] = new Ułamek(
                    losujLiczbeCalkowita(),
                    losujLiczbeCalkowitaRoznaOdZera());
            }

            // Array.Sort uses Ułamek's own comparison. The loop then checks the order by double
            // value, so that comparison must agree with numeric value, including for negative
            // denominators and operands anywhere in the int range.
            Array.Sort(tablica);
            
            bool czyPosortowane = true;
            for (int i = 0;i < tablica.Length - 1;i++)
            {
                if (tablica[i].ToDouble() > tablica[i + 1].ToDouble())
                    czyPosortowane = false;
            }

            Assert.IsTrue(czyPosortowane);
        }

        int losujLiczbeCalkowita(int? maksymalnaWartoscBezwzgledna = null)
        {
            // Random.Next treats its upper bound as exclusive, so an unbounded draw ranges from
            // int.MinValue to int.MaxValue - 1.
            if (maksymalnaWartoscBezwzgledna == null)
                return r.Next(int.MinValue, int.MaxValue);

            // With a bound b, the result lies in [-|b|, |b| - 1]. For example, b = 5 gives values
            // from -5 to 4.
            maksymalnaWartoscBezwzgledna = Math.Abs((int)maksymalnaWartoscBezwzgledna);
            return r.Next(-(int)maksymalnaWartoscBezwzgledna, (int)maksymalnaWartoscBezwzgledna);
            
        }
        int losujLiczbeCalkowitaRoznaOdZera(int? maksymalnaWartoscBezwzgledna = null)
        {
            int ret;
            // The loop redraws until the value is nonzero, so it can serve as a denominator
            // without tripping the constructor's DivideByZeroException.
            do
            {
                ret = losujLiczbeCalkowita(maksymalnaWartoscBezwzgledna);
            } while (ret == 0);

            return ret;
        }

        [TestMethod]
        public void TestowanieKonstruktoraIWlasnosci2()
        {
            for (int i = 0;i < 1000;i++)
            {
                var licznik = losujLiczbeCalkowita();
                var mianownik = losujLiczbeCalkowitaRoznaOdZera();
                Ułamek ułamek = new Ułamek(licznik, mianownik);

                Assert.AreEqual(licznik, ułamek.Licznik);
                Assert.AreEqual(mianownik, ułamek.Mianownik);
            }

        }

        [TestMethod]
        public void TestowanieKonwersjiZInt()
        {
            for (int i = 0;i < 1000;i++)
            {
                var licznik = losujLiczbeCalkowita();

                // The implicit conversion from int must produce n/1.
                Ułamek ułamek = licznik;

                Assert.AreEqual(licznik, ułamek.Licznik);
                Assert.AreEqual(1, ułamek.Mianownik);
                
            }
        }

        [TestMethod]
        public void TestMetodyUprosc2()
        {
            for (int i = 0;i < 100;i++)
            {
                Ułamek ułamek = new Ułamek(
                    losujLiczbeCalkowita(),
                    losujLiczbeCalkowitaRoznaOdZera());

                var nieUproszczony = ułamek;
                ułamek.Uprość();
                // Simplifying must not change the numeric value. The delta 10e-11 equals 1e-10.
                Assert.AreEqual(nieUproszczony.ToDouble(), ułamek.ToDouble(), 10e-11);

            }
        }

        [TestMethod]
        public void TestDodawania()
        {
            // The cast gives 32767, since the square root of int.MaxValue / 2 is about 32767.99. A
            // product of two operands is then at most 32767² = 1073676289, and the sum of two such
            // products, 2147352578, stays below int.MaxValue.
            int maksymalnaWartoscBezwzgledna = (int)(Math.Sqrt((double)int.MaxValue /2 ));
            for (int i = 0;i < 100;i++)
            {
                Ułamek ułamek1 = new Ułamek(
                    losujLiczbeCalkowita(maksymalnaWartoscBezwzgledna),
                    losujLiczbeCalkowitaRoznaOdZera(maksymalnaWartoscBezwzgledna));

                Ułamek ułamek2 = new Ułamek(
                    losujLiczbeCalkowita(maksymalnaWartoscBezwzgledna),
                    losujLiczbeCalkowitaRoznaOdZera(maksymalnaWartoscBezwzgledna));

                var suma = (ułamek1.ToDouble() + ułamek2.ToDouble());
                var dsuma = (ułamek1 + ułamek2).ToDouble();
                Assert.AreEqual(suma, dsuma, 10e-11);

            }
        }

        [TestMethod]
        public void TestOdwrotnosciIPrzeciwnego()
        {
            Assert.AreEqual(new Ułamek(4, 3), new Ułamek(3, 4).Odwrotność());
            // Unary minus on 6/8 is expected to give a value equal to -3/4.
            Assert.AreEqual(new Ułamek(-3, 4), -new Ułamek(6, 8));

            // Both the reciprocal of zero and division by zero must throw DivideByZeroException.
            Assert.ThrowsException<DivideByZeroException>(() => Ułamek.Zero.Odwrotność());
            Assert.ThrowsException<DivideByZeroException>(() => Ułamek.Jeden / Ułamek.Zero);
        }

        [TestMethod]
        public void TestToStringIKonwersjiNaDouble()
        {
            var ulamek = new Ułamek(-6, 8);
            ulamek.Uprość();

            Assert.AreEqual("-3/4", ulamek.ToString());
            // The explicit cast to double is compared exactly here, which works because -0.75 is
            // exactly representable in binary.
            Assert.AreEqual(-0.75, (double)ulamek);
        }
    }
}
