using UnityEngine;

/// <summary>Marks the object that carries an enemy's sight MeshCollider.</summary>
public class EyeSight : MonoBehaviour {}
