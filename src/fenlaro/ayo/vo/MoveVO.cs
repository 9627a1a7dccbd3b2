/*
 * Records one step of a move as a transfer of seedsTransfer seeds from a location and index to
 * another location and index. MoveType lists the board locations together with values for turns
 * and game results. ToString prints all five fields.
 */
namespace fenlaro.ayo.vo
{
    public class MoveVO
    {
        public MoveType fromLocation;
        public int fromIndex;
        public MoveType toLocation;
        public int toIndex;
        public int seedsTransfer;

        public MoveVO(MoveType fromLocation, int fromIndex, MoveType toLocation, int toIndex, int seedsTransfer)
        {
            this.fromLocation = fromLocation;
            this.fromIndex = fromIndex;
            this.toLocation = toLocation;
            this.toIndex = toIndex;
            this.seedsTransfer = seedsTransfer;
        }

        public override string ToString()
        {
            return string.Format("[MoveVO: fromLocation={0}, fromIndex={1}, toLocation={2}, toIndex={3}, seedsTransfer={4}]", fromLocation, fromIndex, toLocation, toIndex, seedsTransfer);
        }

        /// <summary>
        /// Wells locations use an index into a player's wells; the pot and hand values have one
        /// location per player.
        /// </summary>
        public enum MoveType
        {
            LOCATION_PLAYER_1_WELLS,
            LOCATION_PLAYER_2_WELLS,
            LOCATION_PLAYER_1_POT,
            LOCATION_PLAYER_2_POT,
            LOCATION_PLAYER_1_HAND,
            LOCATION_PLAYER_2_HAND,
            PLAYER_1_TURN,
            PLAYER_2_TURN,
            PLAYER_2_WIN,
            PLAYER_1_WIN,
            DRAW
        };
    }
}
