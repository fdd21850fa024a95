#!/usr/bin/env python3
"""Writes Core Fighter's placeholder content: one plain-colour PNG for every texture name the game
passes to content.Load<Texture2D>, the eight SpriteFont descriptions (DejaVu Sans), and
Content/Content.mgcb, which MonoGame's content builder turns into .xnb files during `dotnet build`.
No drawn art: each image is a single colour, sized for the layout code that uses its Width and Height.
Run from the project root: python3 tools/make_content.py"""
import os, re, struct, zlib, glob

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..")
OUT = os.path.join(ROOT, "Content")

# SpriteFonts: asset name -> size, as the fields they fill are named (spriteFont14 = "Nina", ...).
FONTS = {"Nina": 14, "Nina2": 16, "Nina3": 7.5, "Nina4": 10, "Nina7": 12, "Nina5": 20, "Nina6": 24, "Nina8": 26}

# (pattern, width, height, RGBA): the first pattern that matches a name gives its size and colour.
SIZES = [
    (r"^Tiles\\", 512, 512, (70, 74, 82, 255)),
    (r"backgroundfull$", 1600, 1200, (12, 16, 40, 255)),
    (r"splashscreen$", 512, 256, (40, 60, 110, 255)),
    (r"title$", 512, 128, (90, 120, 180, 255)),
    (r"mainmenuwindow$", 180, 240, (30, 40, 70, 255)),
    (r"campaignmenu_window$", 480, 420, (30, 40, 70, 255)),
    (r"(optionswindow|creditswindow|achievementsmenu)$", 440, 320, (30, 40, 70, 255)),
    (r"controlswindow$", 320, 300, (35, 45, 80, 255)),
    (r"(confirmbox|enternamewindow)$", 460, 160, (35, 45, 80, 255)),
    (r"refitwindow$|watermark$", 700, 500, (30, 40, 70, 255)),
    (r"charactersheet$", 420, 460, (30, 40, 70, 255)),
    (r"buywindow$", 162, 58, (45, 55, 95, 255)),
    (r"(leftarrowbutton|rightarrowbutton|arrowbuttonflash)$", 20, 20, (150, 170, 210, 255)),
    (r"volumebar$", 60, 18, (90, 160, 230, 255)),
    (r"strikethru$", 240, 2, (220, 220, 220, 255)),
    (r"shipselection$", 90, 80, (230, 200, 60, 110)),
    (r"(lightshipicon|mediumshipicon|heavyshipicon)$", 60, 60, (120, 140, 170, 255)),
    (r"3_4view_lightship$", 200, 200, (120, 140, 170, 255)),
    (r"blankbutton$", 120, 26, (70, 90, 140, 255)),
    (r"(primarybutton|secondarybutton|upgradesbutton|repairbutton)$", 110, 26, (70, 90, 140, 255)),
    (r"tooltips\\topleft$", 300, 100, (20, 20, 30, 220)),
    (r"tutorialbg$", 500, 110, (20, 20, 30, 255)),
    (r"^mainmenu\\", 140, 26, (70, 90, 140, 255)),
    (r"^Players\\lightship", 48, 48, (170, 200, 230, 255)),
    (r"^Players\\", 64, 64, (170, 200, 230, 255)),
    (r"bossqueen$", 280, 280, (120, 160, 60, 255)),
    (r"^Enemies\\", 56, 56, (200, 80, 60, 255)),
    (r"^Manipulatives\\replicator", 128, 128, (80, 170, 120, 255)),
    (r"^Manipulatives\\", 96, 96, (80, 150, 170, 255)),
    (r"^Decorations\\noncollidable", 48, 48, (60, 62, 66, 255)),
    (r"^Decorations\\", 64, 64, (100, 96, 90, 255)),
    (r"shield_blue$", 96, 96, (60, 120, 255, 90)),
    (r"shield_red$", 96, 96, (255, 60, 60, 90)),
    (r"(black|redpixel)$", 1, 1, None),
    (r"circularglow128$|whiteglow$", 128, 128, (255, 255, 255, 60)),
    (r"circularglowblue64$", 64, 64, (90, 140, 255, 80)),
    (r"rocket_1$", 10, 26, (230, 230, 230, 255)),
    (r"mine$", 20, 20, (230, 200, 40, 255)),
    (r"snipershot2?$", 6, 40, (140, 220, 255, 255)),
    (r"^Effects\\Projectiles\\(tracer|bullet|laser1|bolt1)$", 6, 16, (255, 230, 120, 255)),
    (r"acidimpact_", 32, 32, (120, 220, 60, 200)),
    (r"(explosion4|bioexplosion|missilemine_explosion)_", 128, 128, (255, 150, 40, 180)),
    (r"projectile_impact_", 32, 32, (255, 220, 150, 200)),
    (r"newcrosshair2?$", 32, 32, (255, 255, 255, 160)),
    (r"player1_corner$", 260, 110, (30, 40, 70, 230)),
    (r"shield_bar$", 100, 12, (60, 120, 255, 255)),
    (r"shield_bar_unhealth$", 1, 8, (20, 20, 20, 255)),
    (r"hull_\w+$", 40, 40, (255, 255, 255, 255)),
    (r"(rocket_icon|mine_icon)$", 12, 20, (230, 230, 230, 255)),
    (r"map_\w+$", 128, 128, (30, 40, 70, 200)),
    (r"energydisplay$", 140, 40, (30, 40, 70, 230)),
]
PIXELS = {"black": (0, 0, 0, 255), "redpixel": (255, 0, 0, 255)}


def texture_names():
    names = set()
    arrays = {}
    sources = glob.glob(os.path.join(ROOT, "Core_Fighter", "**", "*.cs"), recursive=True)
    text = "\n".join(open(p, encoding="utf-8-sig").read() for p in sources)
    for m in re.finditer(r"Texture2D\[\] (\w+) = new Texture2D\[(\d+)\]", text):
        arrays[m.group(1)] = int(m.group(2))
    # frame series: for (i < array.Length) array[i] = content.Load<Texture2D>("a" + "b" + (i + 1));
    for m in re.finditer(r"for \(int i = 0; i < (\w+)\.Length; i\+\+\)\s*\{?\s*\w+\[i\] = content\.Load<Texture2D>\(((?:\s*@?\"[^\"]*\"\s*\+)+)\s*\(i \+ 1\)\)", text):
        prefix = "".join(literal(s) for s in re.findall(r"@?\"[^\"]*\"", m.group(2)))
        for i in range(arrays[m.group(1)]):
            names.add(prefix + str(i + 1))
    for m in re.finditer(r"content\.Load<Texture2D>\((@?\"[^\"]*\")\)", text):
        names.add(literal(m.group(1)))
    return sorted(names)


def literal(s):
    return s[2:-1] if s.startswith("@") else s[1:-1].replace("\\\\", "\\")


def png(width, height, rgba):
    row = b"\0" + bytes(rgba) * width
    raw = zlib.compress(row * height, 9)
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", raw) + chunk(b"IEND", b""))


def main():
    lines = ["#----------------------------- Global Properties ----------------------------#",
             "/platform:DesktopGL", "/profile:Reach", "/compress:False", "",
             "#-------------------------------- Fonts -------------------------------------#",
             "/importer:FontDescriptionImporter", "/processor:FontDescriptionProcessor"]
    for name, size in FONTS.items():
        with open(os.path.join(OUT, name + ".spritefont"), "w") as f:
            f.write(FONT_XML % size)
        lines.append("/build:%s.spritefont" % name)
    lines += ["", "#------------------------------- Textures -----------------------------------#",
              "/importer:TextureImporter", "/processor:TextureProcessor", "/processorParam:ColorKeyEnabled=False"]
    for name in texture_names():
        width, height, rgba = next((w, h, c) for p, w, h, c in SIZES if re.search(p, name))
        rgba = rgba or PIXELS[name.split("\\")[-1]]
        path = name.replace("\\", "/") + ".png"
        os.makedirs(os.path.dirname(os.path.join(OUT, path)), exist_ok=True)
        with open(os.path.join(OUT, path), "wb") as f:
            f.write(png(width, height, rgba))
        lines.append("/build:" + path)
    with open(os.path.join(OUT, "Content.mgcb"), "w") as f:
        f.write("\n".join(lines) + "\n")


FONT_XML = """<?xml version="1.0" encoding="utf-8"?>
<XnaContent xmlns:Graphics="Microsoft.Xna.Framework.Content.Pipeline.Graphics">
  <Asset Type="Graphics:FontDescription">
    <FontName>DejaVu Sans</FontName>
    <Size>%s</Size>
    <Spacing>0</Spacing>
    <UseKerning>true</UseKerning>
    <Style>Regular</Style>
    <CharacterRegions>
      <CharacterRegion>
        <Start>&#32;</Start>
        <End>&#126;</End>
      </CharacterRegion>
    </CharacterRegions>
  </Asset>
</XnaContent>
"""

if __name__ == "__main__":
    os.makedirs(OUT, exist_ok=True)
    main()
