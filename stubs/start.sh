#!/usr/bin/env bash
# Starts two device stand-ins, a PvHeater on 127.0.0.2 and a PvInverter on 127.0.0.3, and the
# program against them under Xvfb, in a network namespace that holds only loopback. Run
# `dotnet build` first. SCAN_ADDRESSES sets the startup scan's addresses (default: both stand-ins).
cd "$(dirname "$0")/.." || exit 1
export SCAN_ADDRESSES="${SCAN_ADDRESSES:-127.0.0.2,127.0.0.3}" MONO_IOMAP=all
exec unshare -n bash -c '
ip link set lo up; ip link set lo multicast on; ip route add 224.0.0.0/4 dev lo
bin=ConnectionTool/bin/Debug/net48
sed -i "s/\(key=\"StartupScanAddresses\" value=\)\"[^\"]*\"/\1\"$SCAN_ADDRESSES\"/" $bin/ConnectionTool.exe.config
standin="mono stubs/DeviceStandIn/bin/Debug/net48/DeviceStandIn.exe"
$standin --address 127.0.0.2 --type PvHeater --serial 1001 --firmware 4.1.0 --mac 00:11:22:33:44:55 &
$standin --address 127.0.0.3 --type PvInverter --serial 2002 --firmware 3.2.0 --mac 00:11:22:33:44:66 &
xvfb-run -a -s "-screen 0 1024x768x24" mono $bin/ConnectionTool.exe
kill $(jobs -p)'
