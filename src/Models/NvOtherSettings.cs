/*
 * Defines one runner setting as a record and holds the fixed table of them that a settings screen
 * can read from top to bottom. Each NvOtherSetting carries a Group heading, a Key, a Label and a
 * Hint for display, and a list of (Id, Text) choices, where Id is the stored value and Text is
 * what the user sees. IsText marks the rows edited as free text rather than picked from the list;
 * those rows carry one choice pair, which serves only as their default. The table is built once,
 * in the order written, and rows that share a Group sit next to each other, so walking the array
 * in order yields each group as one unbroken run. Default looks only at the first pair, so the
 * order inside each Values list, not any sorting, decides the starting value.
 */
namespace AmericasLauncher.Models;

/// <summary>
/// A positional record, so every property is init-only and equality is by value, but Values is an
/// array and arrays compare by reference: two rows built from the same choices in separate arrays
/// are not equal. The array itself stays writable, so a pair inside it can still be replaced after
/// construction. IsText defaults to false; in the table only DARNER_ADAPTER and
/// DARNER_VRAM_BUDGET_MB pass true.
/// </summary>
public sealed record NvOtherSetting(string Group, string Key, string Label, string Hint, (string Id, string Text)[] Values, bool IsText = false)
{
    /// <summary>
    /// Computed on each read and has no backing field, so it takes no part in the record's
    /// equality, printing or deconstruction. It returns the Id of the first pair, never its Text,
    /// and throws IndexOutOfRangeException if Values is empty; every row in All has at least one
    /// pair. Example: DARNER_RELAY lists ("2","2"), ("1","1"), ("0","0 (off)"), so its Default is
    /// "2"; DARNER_AMBIENT lists "0.8" before "1" and "0.5", so its Default is "0.8" even though
    /// that is not the smallest value; DARNER_SHARPEN gives "0", which is shown as "Off".
    /// </summary>
    public string Default => Values[0].Id;
}

// The table of the runner's own settings: a switch, a menu of values, or a text. Each row names its key, and its
// first value is the default.
/// <summary>Table behind the AmericasRunner NV tier's "Other" group.</summary>
public static class NvOtherSettings
{
    /// <summary>
    /// Static readonly fixes only the array reference: any code can still overwrite a row, and the
    /// change is seen by every reader, since all readers share the one array. No Key appears twice,
    /// and each one begins with DARNER_. Stored Ids and shown Text often differ: DARNER_MIP_BIAS
    /// stores "-3" but shows "-3.00", and "0.25" shows as "+0.25"; DARNER_SHARPEN stores "1" and
    /// shows "1.0". So a saved value has to be matched against Id, not Text, to find the choice it
    /// belongs to. The menu order is the order written here, including any default placed first.
    /// </summary>
    public static readonly NvOtherSetting[] All =
    [
        new("Controls and display", "DARNER_HUD_SIDE", "FPS and stats position", "Which corner the frame-rate line and the stats panel sit in. Pick one where they do not cover the game's own display, such as health (top left) or cash and ammo (top right).", new[] { ("left", "Top left"), ("right", "Top right"), ("bottom-left", "Bottom left"), ("bottom-right", "Bottom right") }),
        new("Controls and display", "DARNER_PANEL_SEE", "Stats panel transparency", "How see-through the stats panel is.", new[] { ("", "Default"), ("25", "25%"), ("50", "50%"), ("75", "75%"), ("100", "100%") }),
        new("Controls and display", "DARNER_HDR", "HDR (turn on Windows HDR first)", "On: The game renders HDR for your screen's brightness. Off: SDR, as before.", new[] { ("", "Off"), ("1", "On") }),
        new("Controls and display", "DARNER_KEY_STICK_MENU", "Map key speed", "How far the keys push the stick in the map and menus, so WASD moves the selection slower. 1 is full speed, as the game has it. On foot keys are not changed.", new[] { ("", "0.5 (default)"), ("0.25", "0.25"), ("0.4", "0.4"), ("0.75", "0.75"), ("1", "1 (full)") }),
        new("Controls and display", "DARNER_SKIP_BINK", "Skip intro videos", "On: Skips the logos and intro videos at the start. Videos during play still play.", new[] { ("", "Off"), ("1", "On") }),
        new("Controls and display", "DARNER_ADVISOR", "What limits FPS (F2)", "A line at the top says what holds the frame rate back (the card, the CPU, shaders still being made) and what may help. F2 turns it on or off while you play.", new[] { ("0", "Off"), ("1", "On") }),
        new("Controls and display", "DARNER_CONTROLS", "Controls", "Auto: Controller prompts, keyboard ones when mouse and keyboard is on. Gamepad, DualSense: Controllers only. Keyboard: The game always sees the keyboard and mouse.", new[] { ("", "Auto"), ("keyboard", "Keyboard"), ("gamepad", "Gamepad"), ("dualsense", "DualSense (native)") }),
        new("Controls and display", "DARNER_VEHICLE_AUTO_CENTER", "Vehicle auto-center", "On: The game swings the camera back behind a vehicle you drive. Off: The camera stays where you turned it.", new[] { ("", "Off"), ("1", "On") }),
        new("Controls and display", "DARNER_IME_ENGLISH", "English keyboard", "On: An english keyboard layout is used in the game window, so another language input does not take the keys.", new[] { ("", "Off"), ("1", "On") }),
        new("Controls and display", "DARNER_ADAPTER", "GPU (part of its name)", "Which graphics card runs the game, on a pc with more than one. Auto lets windows and the game pick.", new[] { ("", "") }, true),
        new("Screen effects", "DARNER_NO_VIGNETTE", "Vignette", "The picture's own vignette. Off removes it. On is the game's own. Needs a restart.", new[] { ("", "On"), ("1", "Off") }),
        new("Screen effects", "DARNER_NO_AIM_VIGNETTE", "Aim and speed vignette", "The darker vignette when aiming or moving fast. Off removes it; the exposure metering then stays as it is in those moments. On is the game's own. Needs a restart.", new[] { ("", "On"), ("1", "Off") }),
        new("Screen effects", "DARNER_NO_SCREEN_GRADIENT", "Dark screen edges", "The darkening at the top, bottom and sides. Off removes it. On is the game's own. Needs a restart.", new[] { ("", "On"), ("1", "Off") }),
        new("Screen effects", "DARNER_NO_SCREEN_OVERLAY", "Screen overlay", "The full-screen texture over the picture. Off removes it. On is the game's own. Needs a restart.", new[] { ("", "On"), ("1", "Off") }),
        new("Screen effects", "DARNER_NO_LENS_FLARE", "Lens flare", "Lens flare. Off removes it. Patches the 1.0.2.1 executable; another build is left alone. On is the game's own. Needs a restart.", new[] { ("", "On"), ("1", "Off") }),
        new("Screen effects", "DARNER_NO_DOF", "Depth of field", "The blur of what is nearer or farther than the focus. Off removes it. On is the game's own. Needs a restart.", new[] { ("", "On"), ("1", "Off") }),
        new("Frame generation", "DARNER_MOVIE_GATE", "Frame gen paused in movies", "On: Frame generation pauses while the game plays a movie. In the world the game works on a movie nearly every frame, so on may leave frame generation off the whole time.", new[] { ("", "Off"), ("1", "On") }),
        new("Frame generation", "DARNER_FORCE_MFG_RTX40", "Force 3x on RTX 40 (mod)", "RTX 40: 3x DLSS frame gen through MFG unlocker (a mod). No flip metering on RTX 40: Pacing is less even than 2x. If the card gives fewer, 2x stays. Applies at next start.", new[] { ("", "Off"), ("1", "On") }),
        new("Picture", "DARNER_SHARPEN", "Sharpen amount", "Sharpens the picture DLSS makes, before the interface is drawn. Higher is sharper. Only with DLSS on.", new[] { ("0", "Off"), ("0.05", "0.05"), ("0.1", "0.1"), ("0.15", "0.15"), ("0.2", "0.2"), ("0.25", "0.25"), ("0.3", "0.3"), ("0.35", "0.35"), ("0.4", "0.4"), ("0.45", "0.45"), ("0.5", "0.5"), ("0.55", "0.55"), ("0.6", "0.6"), ("0.65", "0.65"), ("0.7", "0.7"), ("0.75", "0.75"), ("0.8", "0.8"), ("0.85", "0.85"), ("0.9", "0.9"), ("0.95", "0.95"), ("1", "1.0"), ("1.1", "1.1"), ("1.2", "1.2"), ("1.3", "1.3"), ("1.4", "1.4"), ("1.5", "1.5"), ("1.6", "1.6"), ("1.7", "1.7"), ("1.8", "1.8"), ("1.9", "1.9"), ("2", "2.0") }),
        new("Picture", "DARNER_SHARPENER", "Sharpener", "NIS follows edges. CAS sharpens fine texture too. CAS only works on a picture of 8-bit colour; else NIS.", new[] { ("", "NIS"), ("cas", "CAS") }),
        new("Picture", "DARNER_MIP_BIAS", "Texture LOD bias", "A texture level-of-detail bias added to the samplers the game makes. OFF is the game's own.", new[] { ("", "OFF"), ("auto", "AUTO (DLSS)"), ("auto-soft", "AUTO SOFT"), ("-3", "-3.00"), ("-2.75", "-2.75"), ("-2.5", "-2.50"), ("-2.25", "-2.25"), ("-2", "-2.00"), ("-1.75", "-1.75"), ("-1.5", "-1.50"), ("-1.25", "-1.25"), ("-1", "-1.00"), ("-0.75", "-0.75"), ("-0.5", "-0.50"), ("-0.25", "-0.25"), ("0", "0.00"), ("0.25", "+0.25"), ("0.5", "+0.50"), ("0.75", "+0.75"), ("1", "+1.00") }),
        new("Picture", "DARNER_AMBIENT", "Light estimate", "Light for places the game lights with its ray tracing, made without it. Higher is brighter in shade. Off: None, so rooms and shadows are darker.", new[] { ("0.8", "0.8"), ("1", "1"), ("0.5", "0.5"), ("", "Off") }),
        new("Picture", "DARNER_SHADOW_LIFT", "Gray shadow lift", "Brightens dark scene pixels before the interface. 0% is off, 100% is the maximum gray lift. Applies live and saves without restarting.", new[] { ("0", "0% (off)"), ("0.03", "10%"), ("0.06", "20%"), ("0.09", "30%"), ("0.12", "40%"), ("0.15", "50%"), ("0.18", "60%"), ("0.21", "70%"), ("0.24", "80%"), ("0.27", "90%"), ("0.3", "100% (max)") }),
        new("Picture", "DARNER_PROBE_NEUTRAL", "Neutral probe light", "On: Plain gray light where the light estimate has none, in place of a coloured cast. No effect with ray tracing on or light estimate off.", new[] { ("0.3", "On"), ("0", "Off") }),
        new("Picture", "DARNER_AMBIENT_SPECULAR", "Reflection estimate", "On: Reflections get a stand-in for what they would show, in place of the sky. It can take odd colours: Off if reflections look wrong.", new[] { ("1", "On"), ("", "Off") }),
        new("Picture", "DARNER_AMBIENT_AIR", "Fog cap", "The most light the fog and haze may have. Lower keeps fog from glowing too bright. None: As the game makes it.", new[] { ("1", "1"), ("1.5", "1.5"), ("2", "2"), ("", "None") }),
        new("Picture", "DARNER_MENU_RT", "Ray tracing", "The ray tracing of the game: Light, shadows, reflections. Off: Light estimate stands in. Software: The game's own ray tracing, slower and needs more card memory. Hardware: Its rays run on the ray tracing cores of the card. A trial.", new[] { ("off", "Off"), ("hardware", "Hardware"), ("software", "Software") }),
        new("Picture", "DARNER_WATER_LIGHT", "Water light", "On: The water gets the light of its own depth. Off: The water is darker and bluer, a little faster.", new[] { ("", "On"), ("0", "Off") }),
        new("Picture", "DARNER_LEAVE_OUT", "Face relocation and heat haze", "Left out: Two steps of the game are skipped, the face relocation and the heat haze. Faster, and they broke the picture on some cards. Run: The game does both.", new[] { ("02384a60fda6f2d0,731a39171b568298", "Left out"), ("", "Run (slower, smears)") }),
        new("Picture", "DARNER_PAINTED_EVERY", "Repainted textures", "Textures the game paints again without saying so are looked at this often. Oftener shows changes sooner, but costs time. Off: The usual checks.", new[] { ("", "Off"), ("1", "Every frame"), ("4", "Every 4 frames") }),
        new("Performance (advanced)", "DARNER_EARLY_DEPTH", "Early depth test", "On: Pixels hidden behind others are dropped before they are coloured, as on the console. Faster. Off is for tests.", new[] { ("1", "On"), ("", "Off") }),
        new("Performance (advanced)", "DARNER_WC_NO_BACK", "Skip big copy-backs", "On: What shaders write into big buffers stays on the card, not copied back to the pc each frame. Faster. Off only to test a missing part of the picture.", new[] { ("1", "On"), ("", "Off") }),
        new("Performance (advanced)", "DARNER_SOFT_VIEWS", "Soft views (no cut freezes)", "On: Memory the game maps twice is kept as copies, not as windows views, which froze the game at cuts.", new[] { ("copies", "On"), ("", "Off") }),
        new("Performance (advanced)", "DARNER_TEXTURE_NO_WAIT", "Texture no wait", "On: A texture still loading is shown with what is there, not waited for. Fewer stalls, a blurry texture for a moment.", new[] { ("1", "On"), ("", "Off") }),
        new("Performance (advanced)", "DARNER_RELAY", "Relay (speed, triangles)", "Sends the drawing of the game to the card from a thread of ours. Higher stages are faster, and may show broken triangles on some pcs: Lower it if they do.", new[] { ("2", "2"), ("1", "1"), ("0", "0 (off)") }),
        new("Performance (advanced)", "DARNER_CARD_STEPS", "Card steps", "Steps that waited for the card on the CPU are done on the card in order. Higher stages are faster: Lower it if the picture breaks.", new[] { ("2", "2"), ("1", "1"), ("0", "0 (off)") }),
        new("Performance (advanced)", "DARNER_PLACED_FILLS", "Constants after placed copies", "On: A fill that reads what a copy just wrote takes it from the card, not after a wait. Faster on some pcs.", new[] { ("", "Off"), ("1", "On") }),
        new("Performance (advanced)", "DARNER_INPLACE_VIEW", "Card reads game memory", "On: The card reads parts of the game memory where they are, not a copy. Less PC memory. May be slower or not work with every card. Off: copies, as before.", new[] { ("", "Off (copies)"), ("1", "Part"), ("2", "Part and buffers") }),
        new("Performance (advanced)", "DARNER_NARROW_BARRIERS", "Narrow GPU barriers", "On: The waits between GPU work cover only what is used, not everything. Can be faster. A test: Off if the picture breaks.", new[] { ("", "Off"), ("1", "On") }),
        new("Performance (advanced)", "DARNER_INDIRECT_BATCH", "Indirect batch", "Draws the game has the card work out are sent in batches. Higher stages batch more: Faster. Lower it if parts of the picture go missing.", new[] { ("2", "2"), ("1", "1"), ("0", "0 (off)") }),
        new("Performance (advanced)", "DARNER_CARD_BUFFERS_MIN_KB", "Card compares from (KB)", "The smallest game buffer checked for changes on the card in place of the CPU. 64 checks more of them there: Less CPU time, more card memory.", new[] { ("64", "64"), ("1024", "1024") }),
        new("Performance (advanced)", "DARNER_PORT_CONSTANTS", "Constants heap in place", "On: The small graphics heap of the game lives in card memory in place, not as copies. A test: Off if the picture breaks.", new[] { ("", "Off"), ("1", "On") }),
        new("Performance (advanced)", "DARNER_THIN", "Thin lists", "On: The drawing calls of the game are recorded on our threads. Usually faster. Frame generation needs it, or async submit.", new[] { ("1", "On"), ("", "Off") }),
        new("Performance (advanced)", "DARNER_JOIN_PARTS", "Join parts", "How many parts of the game work are sent to the card as one. 8 sends fewer, bigger pieces: Less CPU time.", new[] { ("8", "8"), ("", "1 (off)") }),
        new("Performance (advanced)", "DARNER_ASYNC_SUBMIT", "Async submit (frame gen without thin)", "On: Work for the card is sent from a thread of ours, in order. Lets frame generation run with thin lists off.", new[] { ("", "Off"), ("1", "On") }),
        new("Memory", "DARNER_VRAM_BUDGET_MB", "Video memory limit", "Caps the video memory the game uses, leaving room for other programs. A number in MB, at least 2048. Empty: Windows' budget.", new[] { ("", "") }, true),
        new("Tools", "DARNER_CLEAR_SHADERS", "Clear shader cache", "On: Deletes the translated shaders at start, so they are built again. Use after an update breaks the picture.", new[] { ("", "Off"), ("1", "On") }),
        new("Tools", "DARNER_PRELOAD", "Preload shaders", "On: Builds all shaders before the game starts. Fewer stutters later, but a long first wait.", new[] { ("", "Off"), ("1", "On") }),
    ];

}
