/*
 * Pack joins its strings, takes seven pseudo-random positions in the result and returns each as
 * two hex digits, followed by a checksum byte; Check reads those positions back from an "ID="
 * argument and recomputes the checksum over the remaining arguments.
 */
using System;

namespace ZalvoVel
{
	public class Cs
	{
		public static String Pack(String[] args)
		{
			String body    = "";
			String id      = "";
			Random r = new Random((int)DateTime.Now.Ticks);
			Byte check = 0; int x = 0;
			foreach (String  a in args)
			{
				body += a;
			}

			for (int i = 0; i < 7; i++)
			{
				x += r.Next();
				x %= body.Length;
				x %= 256;
				// Byte arithmetic wraps modulo 256, so the running sum always fits in two hex
				// digits.
				check += (Byte)(body[x] + i);
				id += ((Byte)x).ToString("X").PadLeft(2,'0');
			}
			id += check.ToString("X").PadLeft(2,'0');
			return id;
		}

		public static Boolean Check(String[] args)
		{
			String ID = "";
			String body = "";

			Byte check = 0; int x = 0;
			foreach (String a in args)
			{
				if (a.Substring(0,3) == "ID=")
				{
					ID = a.Substring(3);
				}
				else
				{
					body += a;
				}
			}

			for (int i = 0; i < 7; i++)
			{
				x = int.Parse(ID.Substring(2 * i, 2), System.Globalization.NumberStyles.HexNumber);
				check += (Byte)(body[x] + i);
			}


			return (ID.Substring(14) == check.ToString("X").PadLeft(2,'0'));
		}


		
	}
}
