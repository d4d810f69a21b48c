using System.Collections.Generic;

//Has static variables that are used across the application

internal class StaticFields
{
    //Static variables for use in any activity
    internal static Dictionary<string, int> CheckpointInstructions; //Checkpoint instructions
}
