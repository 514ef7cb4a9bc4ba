/*
 * Computes a level's score, adds it to the saved TotalScore, and shows it on score_txt,
 * alternating with the time left.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
	int totalParking;
	int levelname;
	int life;
	int lastUi;
	int totalCoin=0;
	int levelscore;
	bool showTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void saveScore(int gameState,int totalParked,int timer,int cutscore)
	{
		if(gameState==1)
		{
			// A win earns 1000 per park plus 10 per remaining timer unit, minus 50 per penalty: 3
			// parks, 40 left and 2 penalties give 3000 + 400 - 100 = 3300, and a loss drops the
			// time term to give 2900.
			levelscore = totalParked * 1000 + timer*10 - cutscore * 50;
		}
		else if(gameState==2)
		{
			levelscore = totalParked * 1000 - cutscore * 50;
		}

		int score = PlayerPrefs.GetInt ("TotalScore") + levelscore;
		Text scoreText = GameObject.Find("score_txt").GetComponent<Text>();
		scoreText.text = "Score : " + levelscore;
		scoreText.resizeTextMaxSize = 15;
		PlayerPrefs.SetInt ("TotalScore",score);
		StartCoroutine (showScore(timer));
	}

	public IEnumerator showScore(int timer)
	{
		Text score = GameObject.Find("score_txt").GetComponent<Text>();
		if(showTime)
		{
			score.text = "Score : " + levelscore;
		}
		if(!showTime)
		{
			score.text = "Time : " + timer;
		}
		// Restarts itself every 2 seconds of scaled time; showTime starts false, so the time is
		// shown first.
		showTime = !showTime;
		yield return new WaitForSeconds (2);
		StartCoroutine(showScore(timer));
	}
}
