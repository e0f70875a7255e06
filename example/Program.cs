// Does Unity's part: the scene, the frames and the buttons.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds a scene around one ChangeCard: three card objects, each rendering three materials, with
/// the animator, sound and ChangeCard on the main card. The constructor fills ChangeCard's private
/// fields by reflection and only then creates the PlayerLoop, which calls Start. Each Frame call
/// advances half a second with the given buttons held. It returns one text line with what each card
/// shows, the pitch while the sound plays, and the animator flags that are set. Main runs one frame
/// per line read from standard input.
/// </summary>
public class Scene
{
    GameObject card = Card("card"), backCard = Card("backCard"), nextCard = Card("nextCard");
    Animator animator;
    AudioSource sound;
    PlayerLoop loop;

    public Scene(int count)
    {
        animator = card.AddComponent<Animator>();
        sound = card.AddComponent<AudioSource>();
        ChangeCard changeCard = card.AddComponent<ChangeCard>();
        Set(changeCard, "backCard", backCard);
        Set(changeCard, "nextCard", nextCard);
        Set(changeCard, "texturesFront", Textures("front", count));
        Set(changeCard, "texturesBack", Textures("back", count));
        // Start runs inside this constructor, so every field has to be set before this line.
        loop = new PlayerLoop(changeCard);
    }

    // A card with three materials: 0 edge, 1 front, 2 back.
    static GameObject Card(string name)
    {
        GameObject card = new GameObject(name);
        card.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(), new Material(), new Material() };
        return card;
    }

    // Blank placeholders for the art.
    static Texture2D[] Textures(string side, int count)
    {
        Texture2D[] textures = new Texture2D[count];
        for (int i = 0; i < count; i++)
        {
            textures[i] = new Texture2D { name = side + " " + (i + 1) };
        }
        return textures;
    }

    // Sets a [SerializeField] field, as loading a scene does.
    static void Set(object target, string field, object value)
    {
        // The field must be a non-public instance field declared on the target's own type;
        // otherwise GetField gives null and this line throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    public string Frame(string buttons)
    {
        // Buttons are space-separated names, and an empty line holds none; at 0.5 s a frame, a
        // one-second wait spans two frames.
        loop.Frame(0.5f, buttons.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        return Show(card) + "  " + Show(backCard) + "  " + Show(nextCard)
            + (sound.isPlaying ? "  pitch " + sound.pitch : "")
            + (animator.GetBool("CardTurning") ? "  CardTurning" : "")
            + (animator.GetBool("BackTurning") ? "  BackTurning" : "");
    }

    static string Show(GameObject card)
    {
        MeshRenderer renderer = card.GetComponent<MeshRenderer>();
        Material[] materials = renderer.sharedMaterials;
        // A missing texture prints as empty, as in "front 2/" for nextCard at setup, because ?.
        // yields null and concatenation turns null into nothing.
        return card.name + ": " + (card.activeSelf && renderer.enabled ? materials[1].mainTexture?.name + "/" + materials[2].mainTexture?.name : "hidden");
    }

    static void Main(string[] args)
    {
        Scene scene = new Scene(args.Length > 0 ? int.Parse(args[0]) : 3);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(scene.Frame(line));
        }
    }
}
