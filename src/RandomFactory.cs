/*
 * Holds prefabs and returns one by index, null when out of range, or one at random.
 */
using System;
using UnityEngine;

public class RandomFactory
{
	public GameObject[] Objects;

	
	public RandomFactory ()
	{
	}
	
	public GameObject Get( int i )
	{
		if( i >= 0 && i < Objects.Length )
		{
			return Objects[ i ];
		}
		return null;
	}
	
	public GameObject GetRandom()
	{
		// An empty array gives index 0, which Get turns into null.
		return Get( UnityEngine.Random.Range( 0, Objects.Length ) );
	}
}
