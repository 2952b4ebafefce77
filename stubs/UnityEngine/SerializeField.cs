// Stand-in for the Unity engine: marks a private field that the inspector sets.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute
{
}
