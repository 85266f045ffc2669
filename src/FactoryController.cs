/*
 * At startup, reads the saved integer flags f1 through f5 from PlayerPrefs and logs a message for
 * each one equal to 1.
 */
using UnityEngine;

public class FactoryController : MonoBehaviour
{
	private void Start()
	{
		// A key that was never saved reads as 0, so that factory is not reported, and so is any
		// value other than 1.
		if (PlayerPrefs.GetInt("f1") == 1)
		{
			MonoBehaviour.print("{facctory 1 is now working }");
		}
		if (PlayerPrefs.GetInt("f2") == 1)
		{
			MonoBehaviour.print("{facctory 2 is now working }");
		}
		if (PlayerPrefs.GetInt("f3") == 1)
		{
			MonoBehaviour.print("{facctory 3 is now working }");
		}
		if (PlayerPrefs.GetInt("f4") == 1)
		{
			MonoBehaviour.print("{facctory 4 is now working }");
		}
		if (PlayerPrefs.GetInt("f5") == 1)
		{
			MonoBehaviour.print("{facctory 5 is now working }");
		}
	}

	private void Update()
	{
	}
}
