/*
 * Holds a player's currency values as strings, parsed from '^'-separated text in the order money,
 * diamond, moneySlive, column.
 */
using UnityEngine;

public struct PlayerTreasureInfo {

    public PlayerTreasureInfo( string content )
    {
        // All properties start empty, so a short content string leaves the remaining values as
        // empty strings rather than null.
        this.money = this.column = this.diamond = this.money = this.moneySlive = string.Empty;

        string[] treasures = content.Split(new char[]{ '^' });
        if(treasures.Length > 0 && !string.IsNullOrEmpty( treasures[0] ) )
        {
            money = treasures[0];
        }
        if(treasures.Length > 1 && !string.IsNullOrEmpty( treasures[1] ) )
        {
            diamond = treasures[1];
        }
        if(treasures.Length > 2 && !string.IsNullOrEmpty( treasures[2] ) )
        {
            moneySlive = treasures[2];
        }
        if(treasures.Length > 3 && !string.IsNullOrEmpty( treasures[3] ) )
        {
            column = treasures[3];
        }
    }

    public string money{ get; private set; }

    public string moneySlive{ get; private set; }

    public string diamond{ get; private set; }

    public string column{ get; private set; }

}
