/*
 * Signals a card that Rules.canPlay rejected, with a fixed message.
 */
using System;

namespace Hokm_Pro.Logic.Exceptions
{
	class BackgroundException : HokmException
	{
		public BackgroundException () : base(){}
		public override String GetMessage() {
			return "Background is different!";
		}
	}
}
