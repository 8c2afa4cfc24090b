/*
 * Holds two static, read-only tables of CnfSetting entries, Picture and Untested, which are built
 * once when the class is first used; the class has no methods. Every entry is constructed from a
 * key, a display label and a note, then a list of (value, label) pairs, and in every entry of both
 * tables that list starts with ("default", "default"). Value and label are the same text in every
 * pair except the ultrawide resolution choices, which carry a " (UW)" label. The two tables share
 * no state. The readonly modifier only stops the fields from being reassigned, so the array slots
 * themselves can still be written.
 */
namespace AmericasLauncher.Models
{
    /// <summary>
    /// The catalogue of the title's cnf settings, in two tables. Each setting's
    /// choices pair the value with its label, and the first is "default".
    /// </summary>
    public static class CnfSettings
    {
        /// <summary>
        /// Within each setting, the choices run from the shared "default" pair through its listed
        /// values in a fixed order, and any new choice must be one more (value, label) tuple after
        /// the key, label and note. The gamma note's formula shows how the choice range maps onto
        /// the title's gamma: the default of 15 gives 15 × 0.0533 + 1.6 = 2.3995, about 2.4, so the
        /// choices 0 to 30 run from 1.6 to about 3.2. By the upscaler_mode note, quality on a
        /// 3840x2160 output renders at about 2561x1441, which is rounded to 2560x1440 at the
        /// nearest multiple of 16.
        /// </summary>
        public static readonly CnfSetting[] Picture = new[]
        {
            new CnfSetting(
                "resolution", "Resolution",
                "Output size the title renders at: its window, its back buffers and the targets sized from the " +
                "output (the render size is a part of it). Takes effect at the next start (the title makes its " +
                "window and back buffers at this size once, at start).",
                ("default", "default"),
                ("3840x2160", "3840x2160"),
                ("5120x1440", "5120x1440 (UW)"),
                ("3440x1440", "3440x1440 (UW)"),
                ("2560x1440", "2560x1440"),
                ("1920x1080", "1920x1080"),
                ("1664x936", "1664x936"),
                ("1280x720", "1280x720")),
            new CnfSetting(
                "frame_rate", "Frame-rate cap",
                "Frames a second the title aims for: the frame interval it asks for and the least step of its " +
                "game clock. Takes effect at once.",
                ("default", "default"), ("30", "30"), ("40", "40"), ("60", "60")),
            new CnfSetting(
                "upscaler", "Upscaler",
                "What upscales the picture: NVIDIA DLSS, or AMD FSR (FSR 4 on the AMD cards that have it, else FSR " +
                "3.1), in place of the title's own, which renders at two thirds of the output size (off). Takes " +
                "effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("off", "off"), ("dlss", "dlss"), ("fsr", "fsr")),
            new CnfSetting(
                "upscaler_mode", "Upscaler mode",
                "Render size while DLSS or FSR upscales, each side as a part of the output's: quality 0.667, " +
                "balanced 0.58, performance 0.5, ultra performance 0.333, to the nearest multiple of 16 pixels. " +
                "Takes effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("quality", "quality"), ("balanced", "balanced"), ("performance", "performance"),
                ("ultra performance", "ultra performance")),
            new CnfSetting(
                "upscaler_sharpening", "Upscaler sharpening",
                "Sharpening of the upscaled picture: FSR's own under FSR, NVIDIA Image Scaling's under DLSS, none " +
                "with the title's own upscaler. The title's own sharpening never runs with an upscaler. Takes " +
                "effect at once.",
                ("default", "default"), ("off", "off"), ("0.1", "0.1"), ("0.2", "0.2"), ("0.3", "0.3"), ("0.4", "0.4"),
                ("0.5", "0.5"), ("0.6", "0.6"), ("0.7", "0.7"), ("0.8", "0.8"), ("0.9", "0.9"), ("1", "1")),
            new CnfSetting(
                "frame_generation", "Frame generation",
                "Pictures generated between the title's frames: one, two or three to each (2x to 4x; FSR makes " +
                "one). Needs DLSS or FSR upscaling. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("2x", "2x"), ("3x", "3x"), ("4x", "4x")),
            new CnfSetting(
                "frame_generator", "Frame generator",
                "What generates the pictures between the title's frames: NVIDIA DLSS frame generation, or AMD " +
                "FSR's. Either works with either upscaler. Takes effect at once.",
                ("default", "default"), ("dlss", "dlss"), ("fsr", "fsr")),
            new CnfSetting(
                "reflex", "NVIDIA Reflex",
                "The driver starts each frame's game tick as late as the card can take the frame, so what the pad " +
                "does shows sooner. Boost also holds the card at its highest clock. NVIDIA cards. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on"), ("boost", "boost")),
            new CnfSetting(
                "texture_detail", "Texture detail",
                "Streamed textures one or two levels coarser than the title asks for, at every distance: each " +
                "level down takes about three quarters off the nearest textures' memory on the card. For a card " +
                "whose memory fills (the VRAM row of the panel, F9). Takes effect at once.",
                ("default", "default"), ("full", "full"), ("1 level down", "1 level down"), ("2 levels down", "2 levels down")),
            new CnfSetting(
                "scaling_mode", "Render scale (title's)",
                "The title's own render size as a part of the output size; while DLSS or FSR upscales its size is " +
                "used instead. Takes effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("1/1", "1/1"), ("1/2", "1/2"), ("2/3", "2/3"), ("3/4", "3/4"), ("4/5", "4/5"),
                ("5/6", "5/6"), ("7/8", "7/8"), ("9/10", "9/10"), ("11/12", "11/12"), ("14/15", "14/15"), ("29/30", "29/30")),
            new CnfSetting(
                "taa", "Temporal anti-aliasing",
                "The title's temporal anti-aliasing: 0 turns it off, above 0 on (1 is the title's default). Takes " +
                "effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("0", "0"), ("1", "1"), ("2", "2")),
            new CnfSetting(
                "motion_blur", "Motion blur",
                "The title's motion blur. Takes effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "motion_blur_limit", "Motion blur limit",
                "Longest blur, the limit of the motion blur's length (the title's default is 16). Takes effect at once.",
                ("default", "default"), ("4", "4"), ("8", "8"), ("12", "12"), ("16", "16"), ("24", "24"), ("32", "32")),
            new CnfSetting(
                "motion_blur_scale", "Motion blur scale",
                "Strength of the motion blur, a factor on its length (the title's default is 1). Takes effect at once.",
                ("default", "default"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"), ("1.5", "1.5"), ("2", "2")),
            new CnfSetting(
                "gamma", "Gamma",
                "The picture's gamma, 2.4 at the title's default of 15 (gamma x 0.0533 + 1.6). Takes effect at " +
                "once.",
                ("default", "default"), ("0", "0"), ("1", "1"), ("2", "2"), ("3", "3"), ("4", "4"), ("5", "5"), ("6", "6"),
                ("7", "7"), ("8", "8"), ("9", "9"), ("10", "10"), ("11", "11"), ("12", "12"), ("13", "13"), ("14", "14"),
                ("15", "15"), ("16", "16"), ("17", "17"), ("18", "18"), ("19", "19"), ("20", "20"), ("21", "21"), ("22", "22"),
                ("23", "23"), ("24", "24"), ("25", "25"), ("26", "26"), ("27", "27"), ("28", "28"), ("29", "29"), ("30", "30")),
            new CnfSetting(
                "sync_interval", "Sync interval",
                "Display refreshes a frame; it sets the frame rate only while the frame-rate cap is 0. Takes " +
                "effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("1", "1"), ("2", "2"), ("3", "3"), ("4", "4")),
        };

        /// <summary>
        /// Every note here says the change takes effect at once.
        /// </summary>
        public static readonly CnfSetting[] Untested = new[]
        {
            new CnfSetting(
                "desired_fps", "Desired frame rate",
                "A frame rate the title keeps beside the cap; no reader of it was found. Takes effect at once.",
                ("default", "default"), ("30", "30"), ("40", "40"), ("60", "60")),
            new CnfSetting(
                "directional_shadow_quality", "Sun shadow quality",
                "Quality of the sun's shadows. Takes effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "global_illumination_quality", "Global illumination quality",
                "Quality of the global illumination. Takes effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "graphics_quality_preset", "Graphics quality preset",
                "The title's graphics preset number; no reader of it was found. Takes effect at once.",
                ("default", "default"), ("0", "0"), ("1", "1"), ("2", "2"), ("3", "3")),
            new CnfSetting(
                "lighting_quality", "Lighting quality",
                "Quality of the lighting. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "local_shadow_quality", "Local shadow quality",
                "Quality of the shadows of local lights. Takes effect at once: the title makes its renderer's " +
                "resources again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "mirror_quality", "Mirror quality",
                "Quality of mirror reflections. Takes effect at once: the title makes its renderer's resources " +
                "again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "particle_quality", "Particle quality",
                "Quality of particles. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "reflection_quality", "Reflection quality",
                "Quality of reflections. Takes effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "subsurface_scatter_quality", "Subsurface scattering",
                "Quality of subsurface scattering (skin and the like). Takes effect at once: the title makes its " +
                "renderer's resources again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "tessellation", "Tessellation",
                "Tessellation level. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "texture_quality", "Texture quality",
                "Texture quality; no reader of it was found. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "volumetrics_quality", "Volumetrics quality",
                "Quality of volumetric effects (fog, light shafts). Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "water_quality", "Water quality",
                "Quality of water. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "async_compute_enabled", "Asynchronous compute",
                "Lets the title run work on its asynchronous compute queue. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "alpha_transmission", "Light through thin surfaces",
                "Quality of light through thin surfaces (leaves, cloth). Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "bvh_quality", "Ray-tracing structure quality",
                "Quality of the ray-tracing structures. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "damage_models_enabled", "Damage models",
                "Damage models of vehicles and objects. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "decal_quality", "Decal quality",
                "Quality of decals. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "decoration_resolution_shift", "Decoration texture shift",
                "Resolution of decoration textures, as a power-of-two shift down. Takes effect at once: the title " +
                "makes its renderer's resources again.",
                ("default", "default"), ("0", "0"), ("1", "1"), ("2", "2"), ("3", "3")),
            new CnfSetting(
                "deepsurface_quality", "Deep surface quality",
                "Quality of deep surfaces (snow, mud, sand that deforms). Takes effect at once: the title makes its " +
                "renderer's resources again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "directional_screen_space_shadow_quality", "Sun screen-space shadows",
                "Quality of the sun's screen-space shadows. Takes effect at once.",
                ("default", "default"), ("0", "0"), ("1", "1"), ("2", "2"), ("3", "3")),
            new CnfSetting(
                "fur_display_quality", "Fur display quality",
                "Quality of fur. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "grass_lod", "Grass detail distance",
                "Distance scale of grass detail. Takes effect at once.",
                ("default", "default"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"), ("1.5", "1.5"),
                ("2", "2"), ("4", "4")),
            new CnfSetting(
                "hair_gpu_memory_budget", "Hair memory budget",
                "Memory budget of hair on the card. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "hair_simulation_quality", "Hair simulation quality",
                "Quality of the hair simulation. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "lod_scale", "Object detail distance",
                "Distance scale of object detail. Takes effect at once.",
                ("default", "default"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"), ("1.5", "1.5"),
                ("2", "2"), ("4", "4")),
            new CnfSetting(
                "tex_lod_scale_global", "Texture distance, all",
                "Texture detail distance scale, all textures. Takes effect at once.",
                ("default", "default"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"), ("1.5", "1.5"),
                ("2", "2"), ("4", "4")),
            new CnfSetting(
                "tex_lod_scale_mat_high", "Texture distance, high mat",
                "Texture detail distance scale, high-detail materials. Takes effect at once.",
                ("default", "default"), ("0.0625", "0.0625"), ("0.125", "0.125"), ("0.1875", "0.1875"), ("0.25", "0.25"),
                ("0.375", "0.375"), ("0.5", "0.5"), ("1", "1")),
            new CnfSetting(
                "tex_lod_scale_mat_med", "Texture distance, medium mat",
                "Texture detail distance scale, medium-detail materials. Takes effect at once.",
                ("default", "default"), ("0.125", "0.125"), ("0.25", "0.25"), ("0.375", "0.375"), ("0.5", "0.5"),
                ("0.75", "0.75"), ("1", "1"), ("2", "2")),
            new CnfSetting(
                "tex_lod_scale_mat_low", "Texture distance, low mat",
                "Texture detail distance scale, low-detail materials. Takes effect at once.",
                ("default", "default"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"), ("1.5", "1.5"),
                ("2", "2"), ("4", "4")),
            new CnfSetting(
                "tex_lod_scale_buildings", "Texture distance, buildings",
                "Texture detail distance scale, buildings. Takes effect at once.",
                ("default", "default"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"), ("1.5", "1.5"),
                ("2", "2"), ("4", "4")),
            new CnfSetting(
                "tex_lod_scale_objects", "Texture distance, objects",
                "Texture detail distance scale, objects. Takes effect at once.",
                ("default", "default"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"), ("1.5", "1.5"),
                ("2", "2"), ("4", "4")),
            new CnfSetting(
                "tex_lod_scale_hd", "Texture distance, HD models",
                "Texture detail distance scale, high-detail models. Takes effect at once.",
                ("default", "default"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"), ("1.5", "1.5"),
                ("2", "2"), ("4", "4")),
            new CnfSetting(
                "tex_lod_scale_orphan_hd", "Texture distance, lone HD",
                "Texture detail distance scale, high-detail models without a parent. Takes effect at once.",
                ("default", "default"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"), ("1.5", "1.5"),
                ("2", "2"), ("4", "4")),
            new CnfSetting(
                "tex_lod_scale_lod", "Texture distance, distant",
                "Texture detail distance scale, distant models. Takes effect at once.",
                ("default", "default"), ("0.5", "0.5"), ("1", "1"), ("1.5", "1.5"), ("2", "2"), ("3", "3"), ("4", "4"),
                ("8", "8")),
            new CnfSetting(
                "tex_lod_scale_slod1", "Texture distance, far 1",
                "Texture detail distance scale, far models, level 1. Takes effect at once.",
                ("default", "default"), ("1", "1"), ("2", "2"), ("3", "3"), ("4", "4"), ("6", "6"), ("8", "8"), ("16", "16")),
            new CnfSetting(
                "tex_lod_scale_slod2", "Texture distance, far 2",
                "Texture detail distance scale, far models, level 2. Takes effect at once.",
                ("default", "default"), ("2", "2"), ("4", "4"), ("6", "6"), ("8", "8"), ("12", "12"), ("16", "16"),
                ("32", "32")),
            new CnfSetting(
                "tex_lod_scale_slod3", "Texture distance, far 3",
                "Texture detail distance scale, far models, level 3. Takes effect at once.",
                ("default", "default"), ("4", "4"), ("8", "8"), ("12", "12"), ("16", "16"), ("24", "24"), ("32", "32"),
                ("64", "64")),
            new CnfSetting(
                "tex_lod_scale_slod4", "Texture distance, far 4",
                "Texture detail distance scale, far models, level 4. Takes effect at once.",
                ("default", "default"), ("8", "8"), ("16", "16"), ("24", "24"), ("32", "32"), ("48", "48"), ("64", "64"),
                ("128", "128")),
            new CnfSetting(
                "small_cull_threshold", "Small object cull size",
                "Size under which small objects are not drawn. Takes effect at once.",
                ("default", "default"), ("0", "0"), ("0.5", "0.5"), ("1", "1"), ("2", "2"), ("4", "4")),
            new CnfSetting(
                "max_tex_upgrades_per_frame", "Texture upgrades a frame",
                "Texture detail upgrades the streamer makes a frame at most. Takes effect at once.",
                ("default", "default"), ("1", "1"), ("2", "2"), ("5", "5"), ("10", "10"), ("20", "20"), ("40", "40")),
            new CnfSetting(
                "texture_streaming_quality", "Texture streaming quality",
                "Quality of texture streaming. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "lens_flares_screen_res_div_exponent", "Lens flare resolution shift",
                "Resolution of lens flares, as a power-of-two division of the screen. Takes effect at once.",
                ("default", "default"), ("0", "0"), ("1", "1"), ("2", "2"), ("3", "3"), ("4", "4")),
            new CnfSetting(
                "ped_max_texture_quality", "People texture limit",
                "Highest texture quality of people. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "ped_prop_max_texture_quality", "People props texture limit",
                "Highest texture quality of people's props. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "pom_quality", "Parallax occlusion quality",
                "Quality of parallax occlusion mapping. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "rt_directional_shadows", "Ray-traced sun shadows",
                "Ray-traced shadows of the sun. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "rt_local_shadows", "Ray-traced local shadows",
                "Ray-traced shadows of local lights. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "rt_lod_light_shadows", "Ray-traced distant lights",
                "Ray-traced shadows of distant lights. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "rt_dynamic_shadows", "Ray-traced moving shadows",
                "Ray-traced shadows of moving objects. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "shadow_alpha_shadow_quality", "See-through shadow quality",
                "Quality of shadows of see-through surfaces. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "shadow_alpha_tinted_shadows", "Tinted see-through shadows",
                "Tinted shadows of see-through surfaces. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "shadow_grass_shadows", "Grass shadows",
                "Quality of grass shadows. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "shadow_long_shadows", "Long shadows",
                "Long shadows. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "shadow_particle_shadows", "Particle shadows",
                "Shadows of particles. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "shadow_soft_shadows", "Soft shadows",
                "Soft shadows. Takes effect at once: the title makes its renderer's resources again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "sharpen_intensity", "Sharpening strength (adv.)",
                "A second sharpening strength, of the advanced part; no reader of it was found. Takes effect at " +
                "once.",
                ("default", "default"), ("0", "0"), ("0.25", "0.25"), ("0.5", "0.5"), ("0.75", "0.75"), ("1", "1"),
                ("1.25", "1.25"), ("1.5", "1.5"), ("2", "2")),
            new CnfSetting(
                "ssro_sample_count", "Screen-space samples",
                "Samples of the screen-space reflection and occlusion. Takes effect at once.",
                ("default", "default"), ("1", "1"), ("2", "2"), ("4", "4"), ("8", "8")),
            new CnfSetting(
                "transfer_queues_enabled", "Transfer queues",
                "Lets the title use its transfer queues. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "tree_quality", "Tree quality",
                "Quality of trees. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "tree_tessellation_enabled", "Tree tessellation",
                "Tessellation of trees. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "imposter_quality", "Imposter quality",
                "Quality of imposters (flat stand-ins for distant objects). Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "vehicle_lod_bias", "Vehicle detail bias",
                "Detail bias of vehicles. Takes effect at once.",
                ("default", "default"), ("-1", "-1"), ("-0.5", "-0.5"), ("0", "0"), ("0.5", "0.5"), ("1", "1")),
            new CnfSetting(
                "vehicle_max_texture_quality", "Vehicle texture limit",
                "Highest texture quality of vehicles. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "vehicle_hd_count", "High-detail vehicles",
                "Vehicles in high detail at once. Takes effect at once.",
                ("default", "default"), ("0", "0"), ("1", "1"), ("2", "2"), ("3", "3"), ("4", "4"), ("6", "6"), ("8", "8")),
            new CnfSetting(
                "volumetrics_lighting_quality", "Volumetric lighting quality",
                "Quality of the lighting of volumetric effects. Takes effect at once: the title makes its renderer's " +
                "resources again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "volumetrics_raymarch_resolution_unclamped", "Volumetric full resolution",
                "Ray marching of volumetric effects at an unclamped resolution. Takes effect at once: the title " +
                "makes its renderer's resources again.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "water_lighting_quality", "Water lighting quality",
                "Quality of the lighting of water. Takes effect at once: the title makes its renderer's resources " +
                "again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "water_reflection_res_x", "Water reflection width",
                "Width of the water reflection. Takes effect at once.",
                ("default", "default"), ("256", "256"), ("512", "512"), ("1024", "1024"), ("2048", "2048")),
            new CnfSetting(
                "water_reflection_res_y", "Water reflection height",
                "Height of the water reflection. Takes effect at once.",
                ("default", "default"), ("128", "128"), ("256", "256"), ("512", "512"), ("1024", "1024")),
            new CnfSetting(
                "water_reflection_ssr", "Water screen-space reflection",
                "Screen-space reflections on water. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "water_simulation_quality", "Water simulation quality",
                "Quality of the water simulation. Takes effect at once: the title makes its renderer's resources " +
                "again.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "water_surface_wave_sim_quality", "Water wave simulation",
                "Quality of the water surface wave simulation. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "water_tessellation_quality", "Water tessellation",
                "Tessellation of water. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "weapon_max_texture_quality", "Weapon texture limit",
                "Highest texture quality of weapons. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "world_height_shadow_quality", "Height-map shadow quality",
                "Quality of the world height-map shadows. Takes effect at once.",
                ("default", "default"), ("0", "0"), ("1", "1"), ("2", "2"), ("3", "3")),
            new CnfSetting(
                "map_msaa", "Map multisampling",
                "Multisampling of the map. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "vrs_enabled", "Variable-rate shading",
                "Variable-rate shading. Takes effect at once.",
                ("default", "default"), ("off", "off"), ("on", "on")),
            new CnfSetting(
                "timecycle_quality", "Time-of-day quality",
                "Quality of the time-of-day effects. Takes effect at once.",
                ("default", "default"), ("low", "low"), ("medium", "medium"), ("high", "high"), ("ultra", "ultra")),
            new CnfSetting(
                "manual_mip_bias", "Texture level bias",
                "Texture level bias added by hand (below 0 sharper, above 0 blurrier). Takes effect at once.",
                ("default", "default"), ("-2", "-2"), ("-1", "-1"), ("-0.5", "-0.5"), ("0", "0"), ("0.5", "0.5"), ("1", "1"))
        };
    }
}
