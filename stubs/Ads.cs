// A plain stand-in for the ad service: it prints what the player would see.
using System;
using UnityEngine;

public class Ads : MonoBehaviour
{
	private void show_ads()
	{
		Console.WriteLine("ads shown");
	}
	private void close_all_ads()
	{
		Console.WriteLine("ads closed");
	}
}
