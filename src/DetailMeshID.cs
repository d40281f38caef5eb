/*
 * An empty Unity PropertyAttribute with no members; it carries no data and acts only as a marker.
 */
using UnityEngine;

public class DetailMeshID : PropertyAttribute {
}
