using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Movement settings for a coin that travels along a list of nodes.
/// </summary>
public class CoinDefinition
{
    // List of nodes that the coin will travel between
    public Vector3[] PositionNodes;
    // How the coin interprets the node list
    public WrapMode NodeWrapMode;
    // The speed at which the coin will travel between the nodes
    public float MovementSpeed;
    // How close the player must get to the coin before the coin will start moving
    public float ActivationDistance;
}
