/*
 * Tests of the shared components: the click button, the sort-order and follower scripts, the blur
 * image and the Persian text converter. Each test places a component on a new object in a small
 * "Lib" scene and then drives it with engine messages or frames. The scene's only object, "body",
 * is the one the follower copies.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LibraryTests : GameTest
{
    public LibraryTests()
    {
        // The scene factory builds just the "body" object the follower test looks up.
        Engine.Scenes["Lib"] = () => new GameObject("body");
        Load("Lib", 1);
    }

    [Fact]
    public void AClickShrinksTheButtonAndInvokesItsEventOnlyWhenReleasedOnIt()
    {
        var button = Engine.Place<OnClickScript>(new GameObject("btn"));
        int clicks = 0;
        button.onInteraction.AddListener(() => clicks++);

        // A press scales the button to 0.95. A plain release restores it without a click; only a
        // release on the button fires the event.
        Engine.Send(button, "OnMouseDown");
        Assert.Equal(new Vector3(0.95f, 0.95f, 1f), button.transform.localScale);
        Engine.Send(button, "OnMouseUp");
        Assert.Equal((Vector3.one, 0), (button.transform.localScale, clicks));

        Engine.Send(button, "OnMouseDown");
        Engine.Send(button, "OnMouseUpAsButton");
        Assert.Equal((Vector3.one, 1), (button.transform.localScale, clicks));
    }

    [Fact]
    public void OrderScriptPutsTheMeshOnItsLayerAndOrderAtAwake()
    {
        var go = new GameObject("mesh");
        // The object starts inactive, so the layer and order are set before Awake runs on
        // activation.
        go.SetActive(false);
        var order = Engine.Place<OrderScript>(go);
        order.SortingLayerName = "Front";
        order.SortingOrder = 7;
        go.SetActive(true);
        var mesh = go.GetComponent<MeshRenderer>();
        Assert.Equal(("Front", 7), (mesh.sortingLayerName, mesh.sortingOrder));
    }

    [Fact]
    public void BodyFollowerCopiesTheBodysTransformEachFrame()
    {
        var body = GameObject.Find("body").transform;
        var follower = Engine.Place<BodyFollower>(new GameObject("shadow")).transform;
        body.position = new Vector3(3, -2, 1);
        body.rotation = Quaternion.Euler(0, 0, 30);
        body.localScale = new Vector3(2, 2, 1);
        // One frame is enough for the follower's per-frame copy of position, rotation and scale.
        Player.Frames(1);
        Assert.Equal(body.position, follower.position);
        Assert.Equal(body.rotation, follower.rotation);
        Assert.Equal(body.localScale, follower.localScale);
    }

    [Fact]
    public void BlurGrabPassGivesTheImageItsBlurMaterialAndKeepsItsParamsSet()
    {
        var blur = Engine.Place<BlurGrabPass>(new GameObject("blur"));
        blur.Distortion = 3f;
        blur.color = Color.red;
        // The material is assigned during the frame, with the distortion and color values set
        // before it passed on.
        Player.Frames(1);
        var material = blur.GetComponent<Image>().material;
        Assert.Equal("Dorriria/Menu/SimpleGrabPassBlur", material.shader.name);
        Assert.Equal((3f, Color.red), (material.GetFloat("_Distortion"), material.GetColor("_Color")));
    }

    [Fact]
    public void FaConvertJoinsLettersUsesPersianDigitsAndReversesForDisplay()
    {
        Assert.Equal("\uFEE1\uFEFC\uFEB3", "سلام".faConvert());
        Assert.Equal("\uFE8F\uFE8E\uFE98\uFB90", "کتاب".faConvert());
        // Latin digits become Persian digits, and the word order is reversed for right-to-left
        // display: 12 and 30 swap sides.
        Assert.Equal("۳۰ \uFEAF\uFE8D ۱۲ \uFEAF\uFEED\uFEAD", "روز 12 از 30".faConvert());
        // Lines separated by a newline keep their order, and each is converted on its own.
        Assert.Equal("\uFEE1\uFEFC\uFEB3\n۱۲۳", Fa.faConvert("سلام\n123"));
    }
}
