/*
 * Exposes the current player through a static instance set in Awake.
 */
using UnityEngine;

public class RoleManager : MonoBehaviour
{
    public static RoleManager instance;
    public GameObject nowPlayer;
    private void Awake()
    {
        instance = this;
    }
}
