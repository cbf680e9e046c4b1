/*
 * Serializable pair of game argument and game state strings, both starting empty.
 */
using System;

namespace RalviTor.PTControlCenter
{
	[Serializable]
	public class Test
	{
		public string gameArgs = string.Empty;
		
		public string gameState = string.Empty;
		
	}
}
