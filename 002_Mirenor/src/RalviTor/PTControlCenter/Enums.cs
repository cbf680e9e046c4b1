/*
 * Short identifiers for game logic messages: one group id and paired command ids.
 */
namespace RalviTor.PTControlCenter
{
	public class Enums {

		//游戏逻辑数据
		public static short GROUP_GameLogic = 6;
		/// <summary>
		/// Each request id is odd and its response is the next even value.
		/// </summary>
		public static short CMD_GameLogic_REQUESE = 1;
		public static short CMD_GameLogic_RESPONSE = 2;
		public static short CMD_GameLogic_SYNC_REQUESE = 3;
		public static short CMD_GameLogic_SYNC_RESPONSE = 4;
		public static short CMD_GameLogic_LINMIT_ON_REQUESE = 5;
		public static short CMD_GameLogic_LINMIT_ON_RESPONSE = 6;
		public static short CMD_GameLogic_LIMIT_OFF_REQUESE = 7;
		public static short CMD_GameLogic_LIMIT_OFF_RESPONSE = 8;

	}
}
