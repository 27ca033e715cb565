#!/usr/bin/env python3
"""STAND-IN for a UIM motor controller on a serial line (a device, not here).

uim_device.py PATH [ID...]  opens a pty, links its slave to PATH and answers, for the motors ID
(default 5 and 6), the ASCII commands that UimMotor and UimMotorMgr send, with the binary frames
they decode: frames end in 0xFF and their data bytes are 7-bit. A move ends with the end frame
only while the motor's MCF holds the stop notification (STPIE, bit 4), as it does at start. It runs
until it is killed.
"""
import os
import re
import select
import sys
import tty

MCS, CURRENT, FIRMWARE, STPIE = 4, 20, 1234, 1 << 4


def u3(v):
    return bytes([(v >> 14) & 0x7f, (v >> 7) & 0x7f, v & 0x7f])


def u5(v):
    v &= 0xffffffff
    return bytes([(v >> 28) & 0xf, (v >> 21) & 0x7f, (v >> 14) & 0x7f, (v >> 7) & 0x7f, v & 0x7f])


class Motor:
    def __init__(self, ident):
        self.ident, self.enabled, self.mcf, self.pos, self.spd = ident, False, STPIE, 0, 0

    def ack(self):
        flags = MCS | (self.spd < 0) << 4 | self.enabled << 5
        return bytes([0xaa, self.ident, flags, CURRENT]) + u3(abs(self.spd)) + u5(self.pos) + b"\xff"

    def position(self):
        return bytes([0xcc, self.ident, 0xb0]) + u5(self.pos) + b"\xff"


def answer(motors, state, cmd):
    """The frames that answer one command; state["cur"] is the selected motor."""
    m = re.fullmatch(r"ADR(-?\d+)", cmd)
    if m:
        state["cur"] = motors.get(int(m.group(1)))
        return state["cur"].ack() if state["cur"] else b""
    if cmd == "gRE":
        ids = sorted(motors)[:8]
        return bytes([0xcc, 0, 0xd0] + ids + [0] * (8 - len(ids))) + b"\xff"
    m = re.fullmatch(r"MDL(\d+)", cmd)
    if m and int(m.group(1)) in motors:
        return bytes([0xcc, int(m.group(1)), 0xde, 0, 0, CURRENT, 0]) + u3(FIRMWARE) + b"\xff"
    motor = state["cur"]
    if motor is None:
        return b""
    if cmd == "ENA":
        motor.enabled = True
        return motor.ack()
    m = re.fullmatch(r"MCF(\d*)", cmd)
    if m:
        if m.group(1):
            motor.mcf = int(m.group(1))
        return bytes([0xaa, motor.ident, 0xb0]) + u3(motor.mcf) + b"\xff"
    if cmd == "POS":
        return motor.position()
    if cmd == "ORG":
        motor.pos = 0
        return motor.position()
    m = re.fullmatch(r"\{SPD=(-?\d+);POS=(-?\d+);\}", cmd)
    if m:
        motor.spd = int(m.group(1))
        out = motor.ack()
        motor.pos = int(m.group(2))
        return out + (bytes([0xcc, motor.ident, 0xa8, 0xff]) if motor.mcf & STPIE else b"")
    if re.fullmatch(r"\{mACC=\d+;mDEC=\d+;mMSS=\d+;mMDS=\d+;\}", cmd):
        return motor.ack()
    return b""


def main():
    path = sys.argv[1]
    motors = {int(i): Motor(int(i)) for i in (sys.argv[2:] or ["5", "6"])}
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(path):
        os.remove(path)
    os.symlink(os.ttyname(slave), path)
    state, buf = {"cur": None}, b""
    while True:
        select.select([master], [], [])
        buf += os.read(master, 1024)
        while True:
            end = buf.find(b"};") + 1 if buf.startswith(b"{") else buf.find(b";")
            if end <= 0:
                break
            cmd, buf = buf[:end].decode("ascii", "replace"), buf[end + 1:]
            out = answer(motors, state, cmd)
            if out:
                os.write(master, out)


if __name__ == "__main__":
    main()
