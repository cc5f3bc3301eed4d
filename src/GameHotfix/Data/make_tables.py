#!/usr/bin/env python3
"""Writes the game's binary config tables (Res/Config/<Table>.bytes) from tables.json.

A table file is a big-endian int32 row count, then each row's fields in the order its <Table>Def.Parse
reads them: int32, float32, one byte per bool, strings as a ushort byte length and UTF-8 (ByteUtil).
A field a row leaves out is 0, 0.0, false or "". Run it from anywhere after editing tables.json.
"""
import json, os, re, struct

HERE = os.path.dirname(os.path.abspath(__file__))
GAME = os.path.join(HERE, "..", "Game")
OUT = os.path.join(HERE, "..", "Res", "Config")
READ = re.compile(r"^\s*(\w+)\s*=\s*(?:\(\w+\)\s*)?(?:GameInit\.Framework\.)?ByteUtil\.Read(SignedInt|Float|Boolean|UTFByte)\(")


def layout(table):
    """The (field, kind) pairs <table>Def.Parse reads, in order."""
    fields, inside = [], False
    for line in open(os.path.join(GAME, table + "Def.cs"), encoding="utf-8"):
        if "void Parse(" in line:
            inside = True
        m = READ.match(line) if inside else None
        if m:
            fields.append((m.group(1), m.group(2)))
    return fields


def pack(kind, value):
    if kind == "SignedInt":
        return struct.pack(">i", int(value or 0))
    if kind == "Float":
        return struct.pack(">f", float(value or 0))
    if kind == "Boolean":
        return struct.pack(">B", 1 if value else 0)
    data = str(value if value is not None else "").encode("utf-8")
    return struct.pack(">H", len(data)) + data


def main():
    tables = json.load(open(os.path.join(HERE, "tables.json"), encoding="utf-8"))
    os.makedirs(OUT, exist_ok=True)
    for table, rows in tables.items():
        fields = layout(table)
        names = {f for f, _ in fields}
        out = struct.pack(">i", len(rows))
        for row in rows:
            unknown = set(row) - names
            if unknown:
                raise SystemExit(f"{table}: no field {sorted(unknown)}")
            out += b"".join(pack(kind, row.get(name)) for name, kind in fields)
        with open(os.path.join(OUT, table + ".bytes"), "wb") as f:
            f.write(out)
        print(f"{table}: {len(rows)} rows, {len(fields)} fields")


if __name__ == "__main__":
    main()
