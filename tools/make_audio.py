#!/usr/bin/env python3
"""Writes Core Fighter's XACT placeholder audio as MonoGame reads it (shared/xact.md): sounds.xgs with
the categories the game asks for, "Wave Bank.xwb" holding one short silent 16-bit PCM wave, and
"Sound Bank.xsb" with every cue the game plays, each in its category. A simple XACT sound plays its
wave once, so the music cues get a two-minute silent wave (at 8 kHz, the least MonoGame takes) and
the others a tenth of a second. Run from the project root:
python3 tools/make_audio.py  (writes into Audio/, which the build copies beside the program)"""
import os, struct

OUT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "Audio")
BANK = "Wave Bank"
CATEGORIES = ["Global", "SFX", "Musak", "thruster1"]
MUSIC = ["introscreen", "deathscreen", "track1_mono", "track2_mono", "track3_mono", "track4_mono"]
ENGINE = ["thruster1"]
SFX = ["click", "incomingmessage", "decloak", "failtobuy", "weaponammopurchased", "playershieldhit",
       "playerarmorhitswall1", "machinegun", "fragcannon1", "spitterweapon", "rocket", "refitmenu",
       "mechanicalhit", "enemyshieldhit", "bioexplosion", "upgradepurchased", "surfacehit",
       "stationswitchflipped", "speedactivate", "rocketexplosion", "playerrespawn", "playerexplodes",
       "outofammo", "mineswitchflipped", "mediumrobotgun", "mechanicalenemyseesplayer",
       "mechanicalenemyexplosion", "massdriver2", "lockon", "lightrobotlaser", "heavyrobotgun", "cloak",
       "bullmastodonweapon", "biologicalenemyseesplayer", "drillbeam"]
CUES = [(name, "SFX") for name in SFX] + [(name, "Musak") for name in MUSIC] + [(name, "thruster1") for name in ENGINE]
# (sample rate, samples) of each wave: 0 for effects, 1 for music
WAVES = [(22050, 2205), (8000, 8000 * 120)]


def prefix(magic):
    # magic, tool version, format version, crc, build time (lo, hi), platform (1 = Windows)
    return magic + struct.pack("<HHHIIB", 43, 46, 0, 0, 0, 1)


def settings():
    header_size = 77
    cats_off = header_size
    cats = b"".join(struct.pack("<BHHBHBB", 255, 0, 0, 0, 0xFFFF if i == 0 else 0, 180, 1)
                    for i in range(len(CATEGORIES)))
    names_off = cats_off + len(cats)
    names = b"".join(n.encode("ascii") + b"\0" for n in CATEGORIES)
    end = names_off + len(names)
    head = prefix(b"XGSF") + struct.pack("<HHHHHHH", len(CATEGORIES), 0, 0, 0, 0, 0, 0)
    head += struct.pack("<IIIIIIIIIII", cats_off, end, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF,
                        names_off, end, end, 0xFFFFFFFF, end)
    assert len(head) == header_size
    return head + cats + names


def wave_bank():
    data_seg = struct.pack("<ii", 0, len(WAVES)) + BANK.encode("ascii").ljust(64, b"\0") + struct.pack("<iiiiQ", 24, 64, 2048, 0, 0)
    entries, waves = b"", b""
    for rate, samples in WAVES:
        fmt = 0 | 1 << 2 | rate << 5 | 2 << 23 | 1 << 31
        entries += struct.pack("<IIIIII", samples << 4, fmt, len(waves), samples * 2, 0, 0)
        waves += b"\0" * (samples * 2)
    header_size = 52
    data_off = header_size
    entry_off = data_off + len(data_seg)
    wave_off = 2048
    head = b"WBND" + struct.pack("<ii", 46, 44)
    head += struct.pack("<iiiiiiiiii", data_off, len(data_seg), entry_off, len(entries), 0, 0, 0, 0, wave_off, len(waves))
    body = head + data_seg + entries
    return body.ljust(wave_off, b"\0") + waves


def sound_bank():
    header_size = 74
    bank_names_off = header_size
    bank_names = BANK.encode("ascii").ljust(64, b"\0")
    names = b"\0".join(n.encode("ascii") for n, _ in CUES) + b"\0"
    names_off = bank_names_off + len(bank_names)
    sounds_off = names_off + len(names)
    sounds = b"".join(struct.pack("<BHBhBHHB", 0, CATEGORIES.index(cat), 180, 0, 0, 0, int(cat == "Musak"), 0) for _, cat in CUES)
    cues_off = sounds_off + len(sounds)
    cues = b"".join(struct.pack("<BI", 0, sounds_off + 12 * i) for i in range(len(CUES)))
    head = prefix(b"SDBK") + struct.pack("<HHHHBHHH", len(CUES), 0, 0, 0, 1, len(CUES), len(names), 0)
    head += struct.pack("<IIIIIIIIII", cues_off, 0xFFFFFFFF, names_off, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF,
                        bank_names_off, 0xFFFFFFFF, 0xFFFFFFFF, 0xFFFFFFFF)
    assert len(head) == header_size
    return head + bank_names + names + sounds + cues


if __name__ == "__main__":
    os.makedirs(OUT, exist_ok=True)
    for name, data in (("sounds.xgs", settings()), ("Wave Bank.xwb", wave_bank()), ("Sound Bank.xsb", sound_bank())):
        with open(os.path.join(OUT, name), "wb") as f:
            f.write(data)
