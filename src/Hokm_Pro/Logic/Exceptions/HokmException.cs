/*
 * Abstract base for the game's exceptions; each subclass supplies its own GetMessage text.
 */
using System;

namespace Hokm_Pro.Logic.Exceptions
{
	abstract class HokmException: Exception
	{
		protected HokmException() : base(){
		}
		public abstract String GetMessage();
	}
}
