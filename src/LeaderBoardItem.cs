using UnityEngine;
using System.Collections;
using ArabicSupport;
using Facebook;


public class LeaderBoardItem : MonoBehaviour
{

    public tk2dTextMesh playerNameText;
    public tk2dTextMesh playerScoreText;
    public tk2dSpriteFromTexture playerPictureTexture;
    private string pictureUrl;
    private bool pictureAssigned;
	
	
	// Use this for initialization
	void Start () {
		pictureAssigned = false;
	}
	
	IEnumerator AssignPicture(string url)
	{
		WWW www = new WWW(url);
		yield return www;
        playerPictureTexture.texture = www.texture;
        playerPictureTexture.ForceBuild();
		www.Dispose();
		pictureAssigned = true;
		
	}
	
	public void UpdateItem( FacebookSDKSingleton.FacebookScore score )
    {
        playerNameText.text = score.user.name;
        playerNameText.Commit();
        playerScoreText.text = score.score.ToString();
        playerScoreText.Commit();

        StartCoroutine(CheckForImage(score.user.id));
    }

    IEnumerator CheckForImage(string id)
    {
        // Polling gives up after about 7 seconds of frame time, roughly 420 frames at 60 fps.
        float timeoutTimer = 7;
        while (FacebookSDKSingleton.Instance.GetCachedProfilePicture(id) == null && timeoutTimer >= 0)
        {
            timeoutTimer -= Time.deltaTime;
            yield return null;
        }
        Texture2D texture = FacebookSDKSingleton.Instance.GetCachedProfilePicture(id);
        if (texture)
        {
            playerPictureTexture.texture = texture;
            // ForceBuild rebuilds the sprite so the new texture shows.
            playerPictureTexture.ForceBuild();
            pictureAssigned = true;
        }
        else
        {
            Debug.Log("NotFound OR TIMEDOUT");
        }
    }

    internal void SetImage()
    {
        StartCoroutine(AssignPicture(pictureUrl));
    }
}
