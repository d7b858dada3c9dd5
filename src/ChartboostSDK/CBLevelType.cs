namespace ChartboostSDK
{
	/// <summary>
	/// C# enum counterpart to the java CBLevelType.java
	/// </summary>
	public enum CBLevelType {
		/**
		 * The highest level a player has reached.
		 * For example, consider a player playing through level 3 of the game for the
		 * first time (and who hasn't played Chartboost-enabled games prior to this).
		 * In this case, the levelNumber argument would be set to 3,
		 * as level 3 is the current highest level reached.
		 * @type {number}
		 */
		HIGHEST_LEVEL_REACHED = 1,
		/**
		 * A single area of a game that cannot be replayed (for example, the ending level).
		 * This is an uncommon level type and could be used when a game is completed.
		 * For example, consider a player who has completed a game.
		 * When you report the CBLevelType.GAME_COMPLETED event,
		 * you would set the levelType argument to CURRENT_AREA.
		 */
		CURRENT_AREA = 2,
		/**
		 * A character-dependent level, for example, a player may be on level 20
		 * using character A, but only level 5 using character B.
		 * @type {number}
		 */
		CHARACTER_LEVEL = 3,
		/**
		 * An area that has a point value and usually is
		 * part of a sequence (for example, a quest), though not always.
		 * For example, suppose a player has completed 5 out of 20
		 * challenges in the order the challenges are given to the player.
		 * In this case, you would set the levelType argument of the
		 * CBLevelType.GAME_COMPLETED event to OTHER_SEQUENTIAL.
		 */
		OTHER_SEQUENTIAL = 4,
		/**
		 * A non-replayable level that may not be part of a sequence and has no point value.
		 * For example, collecting items or clicking on objects within a room.
		 */
		OTHER_NONSEQUENTIAL = 5
	}
}
