/*
 * Shared appearance helpers for the grid columns: Column hands out one cached cell font, and
 * Background maps a cell value to a fill color. The Fill overloads cover a fixed white, the sign
 * of an int or a decimal, and a fixed set of strings. A value with no matching case gets the
 * default Color, whose components are all zero.
 */
using System;
using System.Drawing;
namespace Inventory
{
	public class Column
	{
		// One font serves every cell, so painting creates none.
		private static Font CellFont=new Font(FontFamily.GenericSansSerif,8.25f);
		public static Font Font()
		{
			return CellFont;
		}
	}
	public class Background
	{
		public static Color Fill()
		{
			return Color.FromArgb(255,255,255,255);
		}
		public static Color Fill(int i)
		{
			Color result=new Color();
			// The sign picks the color. For example, -3 gives the same ARGB value as the string
			// "Ultra Rare", 0 the same as "Common", and 7 the same as "Rare".
			switch(Math.Sign(i))
			{
				case -1:	result=Color.FromArgb(255,210,119,167);	break;
				case  0:	result=Color.FromArgb(255,206,163,123);	break;
				case  1:	result=Color.FromArgb(255,121,208,180);	break;
			}
			return result;
		}
		public static Color Fill(decimal d)
		{
			Color result=new Color();
			// Only the results -1, 0 and 1 are matched; any other CompareTo result keeps the
			// default color.
			switch(d.CompareTo(0))
			{
				case -1:	result=Color.FromArgb(255,210,119,167);	break;
				case  0:	result=Color.FromArgb(255,206,163,123);	break;
				case  1:	result=Color.FromArgb(255,121,208,180);	break;
			}
			return result;
		}
		public static Color Fill(string s)
		{
			Color result=new Color();
			// A null string matches no case. Strings listed together share the one assignment that
			// follows them.
			switch(s)
			{
				case "Character":			result=Color.FromArgb(255,200,175,225);	break;
				case "Enhancement":	
				case "Equipment":
				case "Flash Effect":
				case "Global Effect":		result=Color.FromArgb(255,25,200,225);	break;
				case "Haven":				result=Color.FromArgb(255,175,225,175);	break;
				case "Item":				result=Color.FromArgb(255,210,180,140);	break;
				case "Location":			result=Color.FromArgb(255,60,170,60);	break;
				case "Major Disaster":		result=Color.FromArgb(255,255,128,64);	break;
				case "Minor Disaster":		result=Color.FromArgb(255,252,206,67);	break;
				case "Combat":				result=Color.FromArgb(255,255,0,0);		break;
				case "Chit Card":
				case "Rules":
				case "Fixed":				result=Color.FromArgb(255,150,150,150);	break;
				case "Sealed Pack":	
				case "Sealed Box":			result=Color.FromArgb(255,117,117,165);	break;
				case "Promotional Item":	result=Color.FromArgb(255,200,215,190);	break;
				case "Common":				result=Color.FromArgb(255,206,163,123);	break;
				case "Uncommon":			result=Color.FromArgb(255,173,207,122);	break;
				case "Rare":				result=Color.FromArgb(255,121,208,180);	break;
				case "Ultra Rare":			result=Color.FromArgb(255,210,119,167);	break;
				case "Promotional":			result=Color.FromArgb(255,145,165,215);	break;
				case "Poor":				result=Color.FromArgb(255,96,96,96);	break;
				case "Good":				result=Color.FromArgb(255,128,128,128);	break;
				case "Fine":				result=Color.FromArgb(255,160,160,160);	break;
				case "Near Mint":			result=Color.FromArgb(255,192,192,192);	break;
				case "Mint":				result=Color.FromArgb(255,224,224,224);	break;
			}
			return result;
		}
	}
}
