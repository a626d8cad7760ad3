/*
 * Keeps this object at a fixed offset from the object tagged Player every frame.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{

    public Vector3 offset;
    private Transform player;

    void Awake()
    {

        player = GameObject.FindGameObjectWithTag("Player").transform;

    }

    void Update()
    {

        transform.position = player.position + offset;

    }
}
