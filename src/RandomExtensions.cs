/*
 * Extension methods that return a uniformly random element of an array, or of any sequence copied
 * to a list first.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public static class RandomExtensions
{
	public static T Rnd<T>(this T[] items)
	{
		// Integer Random.Range excludes the maximum, so every index is valid; an empty array
		// throws.
		return items[UnityEngine.Random.Range(0, items.Length)];
	}
	
	public static T Rnd<T>(this IEnumerable<T> items)
	{
		List<T> lst = items.ToList();
		return lst[UnityEngine.Random.Range(0, lst.Count)];
	}
}
