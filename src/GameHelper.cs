/*
 * Declares an empty GameHelper class whose only member is a parameterless constructor.
 */
using System.Security.Cryptography;
using UnityEngine;

public class GameHelper
{
    public GameHelper()
    {
    }
}
