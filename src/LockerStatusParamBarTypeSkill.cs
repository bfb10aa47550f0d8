/*
 * Shows up to five skill icons, one per equipment part, each over a background sprite. For each
 * argument, null hides the background and icon through alpha 0 and keeps the last loaded texture.
 * A non-null skill makes both visible and loads the icon named by its SpriteName. The five parts
 * are handled independently, so any mix of nulls is valid.
 */
using UnityEngine;

public class LockerStatusParamBarTypeSkill : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private UISprite topsBgSpr;
    [SerializeField]
    private UITexture topsIconTexture;
    [SerializeField]
    private UISprite bottomBgSpr;
    [SerializeField]
    private UITexture bottomIconTexture;
    [SerializeField]
    private UISprite headBgSpr;
    [SerializeField]
    private UITexture headIconTexture;
    [SerializeField]
    private UISprite handBgSpr;
    [SerializeField]
    private UITexture handIconTexture;
    [SerializeField]
    private UISprite shoesBgSpr;
    [SerializeField]
    private UITexture shoesIconTexture;

    /// <summary>
    /// Argument order is tops, bottom, head, hand, shoes, and each one drives only its own pair of
    /// sprite and texture.
    /// </summary>
    public void SetSkillParams(SKILL_DATA tops, SKILL_DATA bottom, SKILL_DATA head, SKILL_DATA hand, SKILL_DATA shoes)
    {
        if (tops != null)
        {
            topsBgSpr.alpha = 1.0f;
            topsIconTexture.alpha = 1.0f;
            ImageLoader.LoadSkillIcon(tops.SpriteName, topsIconTexture);
        }
        else
        {
            topsBgSpr.alpha = 0.0f;
            topsIconTexture.alpha = 0.0f;
        }

        if (bottom != null)
        {
            bottomBgSpr.alpha = 1.0f;
            bottomIconTexture.alpha = 1.0f;
            ImageLoader.LoadSkillIcon(bottom.SpriteName, bottomIconTexture);
        }
        else
        {
            bottomBgSpr.alpha = 0.0f;
            bottomIconTexture.alpha = 0.0f;
        }

        if (head != null)
        {
            headBgSpr.alpha = 1.0f;
            headIconTexture.alpha = 1.0f;
            ImageLoader.LoadSkillIcon(head.SpriteName, headIconTexture);
        }
        else
        {
            headBgSpr.alpha = 0.0f;
            headIconTexture.alpha = 0.0f;
        }

        if (hand != null)
        {
            handBgSpr.alpha = 1.0f;
            handIconTexture.alpha = 1.0f;
            ImageLoader.LoadSkillIcon(hand.SpriteName, handIconTexture);
        }
        else
        {
            handBgSpr.alpha = 0.0f;
            handIconTexture.alpha = 0.0f;
        }

        if (shoes != null)
        {
            shoesBgSpr.alpha = 1.0f;
            shoesIconTexture.alpha = 1.0f;
            ImageLoader.LoadSkillIcon(shoes.SpriteName, shoesIconTexture);
        }
        else
        {
            shoesBgSpr.alpha = 0.0f;
            shoesIconTexture.alpha = 0.0f;
        }
    }
}
