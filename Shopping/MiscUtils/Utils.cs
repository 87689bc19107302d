using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Shopping.MiscUtils
{
	public class Utils
	{
		/// <summary>
		/// determines if passes objects are the same or not
		/// </summary>
		/// <param name="obj1"></param>
		/// <param name="obj2"></param>
		/// <returns></returns>
		public static bool AreObjectsDifferent(object obj1, object obj2)
		{
			return ((null != obj1 && false == obj1.Equals(obj2)) || (null != obj1 && null == obj2) || (null == obj1 && null != obj2));
		}

		/// <summary>
		/// This method returns an array of strings that represent the given notes
		/// for an item. The main purpose of this method is to split up the text
		/// so that multiple lines can be printed to the screen with the proper
		/// textual wrapping.
		/// 
		/// lineWidth is what the outer edge of the desired text block should be.
		/// So, if the lineWidth was 500, then no line returned will have a width
		/// greater than 500px.
		/// </summary>
		/// <param name="notes"></param>
		/// <param name="notesFont"></param>
		/// <param name="lineWidth"></param>
		/// <returns></returns>
		public static string[] GetNotesLines(string notes, Font notesFont, int lineWidth)
		{
			List<string> lines = new List<string>();

			// strip whitespace
			notes = notes.Trim();

			string[] words = notes.Split(' ');
			string sLine = "";
			foreach (string w in words)
			{
				int nIndex = -1;
				string sNewLine = "";
				string sWord = w;

				// handle new lines
				do
				{
					nIndex = sWord.IndexOf('\n');
					if (-1 != nIndex)
					{
						sNewLine = sWord.Substring(0, nIndex);
						sWord = sWord.Substring(nIndex + 1);

						// flush line because of new line
						sLine += sNewLine;
						lines.Add(sLine.Trim());
						sLine = "";
					}
					else
					{
						// check if word would be too long for a line
						int nWordSize = TextRenderer.MeasureText(sWord, notesFont).Width;
						if (nWordSize > lineWidth)
						{
							// handle nasty, long words; split them up into multiple
							// lines - this may end up happening a lot; words like
							// long URLs can be really big
							string sShortenedWord = sLine;

							foreach (char c in sWord)
							{
								string sNewShortenedWord = sShortenedWord + c;
								Size sizeNewShorterWord = TextRenderer.MeasureText(sNewShortenedWord, notesFont);

								if (sizeNewShorterWord.Width < lineWidth)
								{
									// use this word
									sShortenedWord = sNewShortenedWord;
								}
								else
								{
									// this word is too big - we need to put into a line. add
									// it in its own special line and make a new word
									lines.Add(sShortenedWord);
									sShortenedWord = "" + c;
								}
							}

							// toss out last "short word" for now and move on
							sLine = sShortenedWord + " ";
							continue;
						}

						string sFinalLine = sLine + sWord;
						Size sizeNewLine = TextRenderer.MeasureText(sFinalLine, notesFont);
						if (sizeNewLine.Width > lineWidth)
						{
							// line has gotten too long; add it to final list and start new line
							lines.Add(sLine);
							sLine = sWord + " ";
						}
						else
						{
							// use sFinalString for old string since we know that it fits
							// in the word area pretty well
							sLine = sFinalLine + " ";
						}
					}
				} while (-1 != nIndex);

				if (TextRenderer.MeasureText(sLine, notesFont).Width >= lineWidth)
				{
					lines.Add(sLine.Trim());
					sLine = "";
				}
			}

			// add last of the string
			sLine = sLine.Trim();
			if (sLine.Length > 0)
			{
				lines.Add(sLine);
			}

			return lines.ToArray();
		}
	}
}
